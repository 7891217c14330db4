/*
 * A Windows Forms diagnostic window that exercises an ACT! installation in several ways. It can
 * log on through ActFramework either with a database file path or with a machine name plus
 * database name, and can optionally lock and then unlock the database. It can also construct and
 * dispose a bare framework, open and close an OLE DB connection through the ACTOLEDB.1 provider,
 * or print license properties. Progress goes to listResults, mostly through UpdateList. The
 * framework field is the shared hand-off: when locking is requested, the AfterDatabaseLock
 * handler, not the login handler, logs off and disposes the instance stored there.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Act.Framework;

namespace ACTLoginTest
{
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared between the click handlers and Database_AfterDatabaseLock.
		/// buttonLoginWithPad_Click and buttonTestFramework_Click overwrite it with a new instance
		/// on every click. buttonDatabaseLogin_Click stores its local instance here only when
		/// locking is requested. The lock handler logs off and disposes whatever instance this
		/// field holds when the event fires.
		/// </summary>
		private Act.Framework.ActFramework framework;
		private System.Windows.Forms.Button buttonLoginWithPad;
		private System.Windows.Forms.TextBox textUsername;
		private System.Windows.Forms.TextBox textPassword;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textDatabase;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button buttonBrowse;
		/// <summary>
		/// Used only by buttonBrowse_Click, which resets its start folder and filter before each
		/// showing.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog cdOpenFile;
		private System.Windows.Forms.Button buttonExit;
		/// <summary>
		/// Single output sink for every test; each handler clears it at the start, so it only ever
		/// shows the latest run.
		/// </summary>
		private System.Windows.Forms.ListBox listResults;
		private System.Windows.Forms.Button buttonTestFramework;
		private System.Windows.Forms.Button buttonTestOLE;
		private System.Windows.Forms.Button buttonDatabaseLogin;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Read twice by each login handler: before the lock attempt, to decide whether to lock,
		/// and afterwards, to decide whether that handler or the AfterDatabaseLock handler does the
		/// log-off and dispose.
		/// </summary>
		private System.Windows.Forms.CheckBox checkLockDatabase;
		/// <summary>
		/// Filled with the local machine name in Form1_Load; only buttonDatabaseLogin_Click reads
		/// it, as the server argument of LogOn.
		/// </summary>
		private System.Windows.Forms.TextBox textMachineName;
		private System.Windows.Forms.Button buttonLicenseInfo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because it creates every control field and wires the
		/// Click and Load handlers that the rest of the class depends on.
		/// </summary>
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the managed components container is released explicitly; base.Dispose then
			// takes care of the form and its child controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
		    this.buttonLoginWithPad = new System.Windows.Forms.Button();
		    this.textUsername = new System.Windows.Forms.TextBox();
		    this.textPassword = new System.Windows.Forms.TextBox();
		    this.label1 = new System.Windows.Forms.Label();
		    this.label2 = new System.Windows.Forms.Label();
		    this.label3 = new System.Windows.Forms.Label();
		    this.textDatabase = new System.Windows.Forms.TextBox();
		    this.label4 = new System.Windows.Forms.Label();
		    this.buttonBrowse = new System.Windows.Forms.Button();
		    this.cdOpenFile = new System.Windows.Forms.OpenFileDialog();
		    this.listResults = new System.Windows.Forms.ListBox();
		    this.buttonExit = new System.Windows.Forms.Button();
		    this.buttonTestFramework = new System.Windows.Forms.Button();
		    this.buttonTestOLE = new System.Windows.Forms.Button();
		    this.buttonDatabaseLogin = new System.Windows.Forms.Button();
		    this.label5 = new System.Windows.Forms.Label();
		    this.checkLockDatabase = new System.Windows.Forms.CheckBox();
		    this.textMachineName = new System.Windows.Forms.TextBox();
		    this.buttonLicenseInfo = new System.Windows.Forms.Button();
		    this.SuspendLayout();
		    // 
		    // buttonLoginWithPad
		    // 
		    this.buttonLoginWithPad.Location = new System.Drawing.Point(536, 88);
		    this.buttonLoginWithPad.Name = "buttonLoginWithPad";
		    this.buttonLoginWithPad.Size = new System.Drawing.Size(150, 32);
		    this.buttonLoginWithPad.TabIndex = 4;
		    this.buttonLoginWithPad.Text = "Login with Pad";
		    this.buttonLoginWithPad.Click += new System.EventHandler(this.buttonLoginWithPad_Click);
		    // 
		    // textUsername
		    // 
		    this.textUsername.Location = new System.Drawing.Point(16, 88);
		    this.textUsername.Name = "textUsername";
		    this.textUsername.Size = new System.Drawing.Size(208, 20);
		    this.textUsername.TabIndex = 2;
		    // 
		    // textPassword
		    // 
		    this.textPassword.Location = new System.Drawing.Point(248, 88);
		    this.textPassword.Name = "textPassword";
		    this.textPassword.PasswordChar = '*';
		    this.textPassword.Size = new System.Drawing.Size(208, 20);
		    this.textPassword.TabIndex = 3;
		    // 
		    // label1
		    // 
		    this.label1.Location = new System.Drawing.Point(16, 72);
		    this.label1.Name = "label1";
		    this.label1.Size = new System.Drawing.Size(136, 16);
		    this.label1.TabIndex = 7;
		    this.label1.Text = "Username:";
		    // 
		    // label2
		    // 
		    this.label2.Location = new System.Drawing.Point(248, 72);
		    this.label2.Name = "label2";
		    this.label2.Size = new System.Drawing.Size(176, 16);
		    this.label2.TabIndex = 8;
		    this.label2.Text = "Password:";
		    // 
		    // label3
		    // 
		    this.label3.Location = new System.Drawing.Point(16, 236);
		    this.label3.Name = "label3";
		    this.label3.Size = new System.Drawing.Size(136, 16);
		    this.label3.TabIndex = 9;
		    this.label3.Text = "Result:";
		    // 
		    // textDatabase
		    // 
		    this.textDatabase.Location = new System.Drawing.Point(16, 32);
		    this.textDatabase.Name = "textDatabase";
		    this.textDatabase.Size = new System.Drawing.Size(672, 20);
		    this.textDatabase.TabIndex = 0;
		    // 
		    // label4
		    // 
		    this.label4.Location = new System.Drawing.Point(16, 16);
		    this.label4.Name = "label4";
		    this.label4.Size = new System.Drawing.Size(200, 16);
		    this.label4.TabIndex = 6;
		    this.label4.Text = "Database";
		    // 
		    // buttonBrowse
		    // 
		    this.buttonBrowse.Location = new System.Drawing.Point(662, 34);
		    this.buttonBrowse.Name = "buttonBrowse";
		    this.buttonBrowse.Size = new System.Drawing.Size(24, 16);
		    this.buttonBrowse.TabIndex = 1;
		    this.buttonBrowse.Text = "...";
		    this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
		    // 
		    // listResults
		    // 
		    this.listResults.Location = new System.Drawing.Point(16, 255);
		    this.listResults.Name = "listResults";
		    this.listResults.ScrollAlwaysVisible = true;
		    this.listResults.Size = new System.Drawing.Size(676, 238);
		    this.listResults.TabIndex = 10;
		    // 
		    // buttonExit
		    // 
		    this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		    this.buttonExit.Location = new System.Drawing.Point(536, 202);
		    this.buttonExit.Name = "buttonExit";
		    this.buttonExit.Size = new System.Drawing.Size(150, 32);
		    this.buttonExit.TabIndex = 5;
		    this.buttonExit.Text = "Exit";
		    this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
		    // 
		    // buttonTestFramework
		    // 
		    this.buttonTestFramework.Location = new System.Drawing.Point(16, 133);
		    this.buttonTestFramework.Name = "buttonTestFramework";
		    this.buttonTestFramework.Size = new System.Drawing.Size(112, 52);
		    this.buttonTestFramework.TabIndex = 11;
		    this.buttonTestFramework.Text = "Test Framework Connection";
		    this.buttonTestFramework.Click += new System.EventHandler(this.buttonTestFramework_Click);
		    // 
		    // buttonTestOLE
		    // 
		    this.buttonTestOLE.Location = new System.Drawing.Point(145, 133);
		    this.buttonTestOLE.Name = "buttonTestOLE";
		    this.buttonTestOLE.Size = new System.Drawing.Size(112, 52);
		    this.buttonTestOLE.TabIndex = 12;
		    this.buttonTestOLE.Text = "Test OLE DB Connection";
		    this.buttonTestOLE.Click += new System.EventHandler(this.buttonTestOLE_Click);
		    // 
		    // buttonDatabaseLogin
		    // 
		    this.buttonDatabaseLogin.Location = new System.Drawing.Point(536, 126);
		    this.buttonDatabaseLogin.Name = "buttonDatabaseLogin";
		    this.buttonDatabaseLogin.Size = new System.Drawing.Size(150, 32);
		    this.buttonDatabaseLogin.TabIndex = 13;
		    this.buttonDatabaseLogin.Text = "Login with Database Name";
		    this.buttonDatabaseLogin.Click += new System.EventHandler(this.buttonDatabaseLogin_Click);
		    // 
		    // label5
		    // 
		    this.label5.AutoSize = true;
		    this.label5.Location = new System.Drawing.Point(278, 127);
		    this.label5.Name = "label5";
		    this.label5.Size = new System.Drawing.Size(82, 13);
		    this.label5.TabIndex = 15;
		    this.label5.Text = "Machine Name:";
		    // 
		    // checkLockDatabase
		    // 
		    this.checkLockDatabase.AutoSize = true;
		    this.checkLockDatabase.Location = new System.Drawing.Point(278, 168);
		    this.checkLockDatabase.Name = "checkLockDatabase";
		    this.checkLockDatabase.Size = new System.Drawing.Size(168, 17);
		    this.checkLockDatabase.TabIndex = 16;
		    this.checkLockDatabase.Text = "Attempt to Lock the Database";
		    this.checkLockDatabase.UseVisualStyleBackColor = true;
		    // 
		    // textMachineName
		    // 
		    this.textMachineName.Location = new System.Drawing.Point(281, 142);
		    this.textMachineName.Name = "textMachineName";
		    this.textMachineName.Size = new System.Drawing.Size(175, 20);
		    this.textMachineName.TabIndex = 17;
		    // 
		    // buttonLicenseInfo
		    // 
		    this.buttonLicenseInfo.Location = new System.Drawing.Point(536, 164);
		    this.buttonLicenseInfo.Name = "buttonLicenseInfo";
		    this.buttonLicenseInfo.Size = new System.Drawing.Size(150, 32);
		    this.buttonLicenseInfo.TabIndex = 18;
		    this.buttonLicenseInfo.Text = "License Info";
		    this.buttonLicenseInfo.Click += new System.EventHandler(this.buttonLicenseInfo_Click);
		    // 
		    // Form1
		    // 
		    this.AcceptButton = this.buttonLoginWithPad;
		    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		    this.CancelButton = this.buttonExit;
		    this.ClientSize = new System.Drawing.Size(710, 501);
		    this.Controls.Add(this.buttonLicenseInfo);
		    this.Controls.Add(this.textMachineName);
		    this.Controls.Add(this.checkLockDatabase);
		    this.Controls.Add(this.label5);
		    this.Controls.Add(this.buttonDatabaseLogin);
		    this.Controls.Add(this.buttonTestOLE);
		    this.Controls.Add(this.buttonTestFramework);
		    this.Controls.Add(this.buttonExit);
		    this.Controls.Add(this.listResults);
		    this.Controls.Add(this.buttonBrowse);
		    this.Controls.Add(this.label4);
		    this.Controls.Add(this.label3);
		    this.Controls.Add(this.label2);
		    this.Controls.Add(this.label1);
		    this.Controls.Add(this.textPassword);
		    this.Controls.Add(this.textUsername);
		    this.Controls.Add(this.buttonLoginWithPad);
		    this.Controls.Add(this.textDatabase);
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		    this.MaximizeBox = false;
		    this.Name = "Form1";
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		    this.Text = "ACT! Login Tester";
		    this.Load += new System.EventHandler(this.Form1_Load);
		    this.ResumeLayout(false);
		    this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// STAThread on Main is required for Windows Forms and the COM-based OpenFileDialog.
			// Run blocks until the form closes or buttonExit calls Application.Exit.
			Application.Run(new Form1());
		}

		private void buttonLoginWithPad_Click(object sender, System.EventArgs e)
		{
			// Removes the output of any earlier test so the list reflects only this run.
			listResults.Items.Clear();

			UpdateList("Logon test started at " + System.DateTime.Now.ToString());

			// instantiate the act! framework object
			UpdateList("Creating the ActFramework");
			// A fresh instance replaces whatever the shared field held; the lock handler later
			// acts on this one.
			framework = new Act.Framework.ActFramework();

			// The wait cursor stays on through both the logon and the optional lock. It is
			// restored after them regardless of outcome, because every exception from either step
			// is caught.
			this.Cursor = Cursors.WaitCursor;

			// attempt to logon 
			try 
			{
                UpdateList("Attempting to Logon to the Database");
                // Timestamps are taken immediately around LogOn, so the reported duration excludes
                // framework construction and the IsLoggedOn check.
                DateTime dt1 = DateTime.Now;

                // This overload takes the database file path straight from textDatabase, usually a
                // .PAD file chosen with the browse button, followed by user name and password.
                framework.LogOn(textDatabase.Text,
					textUsername.Text,
					textPassword.Text);

                DateTime dt2 = DateTime.Now;

                UpdateList("Checking IsLoggedOn");
                UpdateList("");
				// If LogOn returns without throwing but IsLoggedOn is false, no success line and
				// no error line are written, only the surrounding blank lines.
				if( framework.IsLoggedOn )
				{
					UpdateList("***** Logged On Successfully *****");
				}
				UpdateList("");

                TimeSpan ELAPSED = dt2 - dt1;
                // TimeSpan.Seconds is only the seconds component (0 to 59), truncated. For
                // example, a 1.9 s logon prints 1, and a 75 s logon prints 15, not 75.
                UpdateList("Logon took " + ELAPSED.Seconds.ToString() + " seconds");

			} 
			catch ( ActVersionMismatchException ActVersionMismatch_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: ActVersionMismatchException");
                UpdateList(string.Format("Error: {0}", ActVersionMismatch_ex));
                UpdateList("");
			} 
			catch ( CannotOpenBackupDeviceException CannotOpenBackupDevice_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: CannotOpenBackupDeviceException");
                UpdateList(string.Format("Error: {0}", CannotOpenBackupDevice_ex));
				UpdateList("");
			} 
			catch ( CumulativeUserCountException CumulativeUserCount_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: CumulativeUserCountException");
                UpdateList(string.Format("Error: {0}", CumulativeUserCount_ex));
				UpdateList("");
			} 
			catch ( DatabaseConfigTableException DatabaseConfigTable_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: DatabaseConfigTableException");
                UpdateList(string.Format("Error: {0}", DatabaseConfigTable_ex));
				UpdateList("");
			} 
			catch ( DatabaseMaintenanceException DatabaseMaintenance_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: DatabaseMaintenanceException");
                UpdateList(string.Format("Error: {0}", DatabaseMaintenance_ex));
				UpdateList("");
			} 
			catch ( DuplicateEntityException DuplicateEntity_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: DuplicateEntityException");
                UpdateList(string.Format("Error: {0}", DuplicateEntity_ex));
				UpdateList("");
			} 
			catch ( EntityInUseException EntityInUse_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: EntityInUseException");
                UpdateList(string.Format("Error: {0}", EntityInUse_ex));
				UpdateList("");
			} 
			catch ( FrameworkVersionMismatchException FrameworkVersionMismatch_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: FrameworkVersionMismatchException");
                UpdateList(string.Format("Error: {0}", FrameworkVersionMismatch_ex));
				UpdateList("");
			} 
			catch ( InactiveUserException InactiveUser_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: InactiveUserException");
                UpdateList(string.Format("Error: {0}", InactiveUser_ex));
				UpdateList("");
			} 
			catch ( InvalidLogonException InvalidLogon_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: InvalidLogonException");
                UpdateList(string.Format("Error: {0}", InvalidLogon_ex));
				UpdateList("");
			} 
			catch ( InvalidUpgradeStateException InvalidUpgradeState_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: InvalidUpgradeStateException");
                UpdateList(string.Format("Error: {0}", InvalidUpgradeState_ex));
				UpdateList("");
			} 
			catch ( LanguageMismatchException LanguageMismatch_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: LanguageMismatchException");
                UpdateList(string.Format("Error: {0}", LanguageMismatch_ex));
				UpdateList("");
			} 
			catch ( LockedDatabaseException LockedDatabase_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: LockedDatabaseException");
                UpdateList(string.Format("Error: {0}", LockedDatabase_ex));
				UpdateList("");
			} 
			catch ( MaximumActiveUsersException MaximumActiveUsers_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: MaximumActiveUsersException");
                UpdateList(string.Format("Error: {0}", MaximumActiveUsers_ex));
				UpdateList("");
			} 
			catch ( MetaDataException MetaData_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: MetaDataException");
                UpdateList(string.Format("Error: {0}", MetaData_ex));
				UpdateList("");
			} 
			catch ( MissingDatabaseException MissingDatabase_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: MissingDatabaseException");
                UpdateList(string.Format("Error: {0}", MissingDatabase_ex));
				UpdateList("");
			} 
			catch ( MissingMasterDatabaseException MissingMasterDatabase_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: MissingMasterDatabaseException");
                UpdateList(string.Format("Error: {0}", MissingMasterDatabase_ex));
				UpdateList("");
			} 
			catch ( NonSyncRemoteUserException NonSyncRemoteUser_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: NonSyncRemoteUserException");
                UpdateList(string.Format("Error: {0}", NonSyncRemoteUser_ex));
				UpdateList("");
			} 
			catch ( NotLoggedOnException NotLoggedOn_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: NotLoggedOnException");
                UpdateList(string.Format("Error: {0}", NotLoggedOn_ex));
				UpdateList("");
			} 
			catch ( PADObjectException PADObject_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: PADObjectException");
                UpdateList(string.Format("Error: {0}", PADObject_ex));
				UpdateList("");
			} 
			catch ( PasswordPolicyComplianceException PasswordPolicyCompliance_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: PasswordPolicyComplianceException");
                UpdateList(string.Format("Error: {0}", PasswordPolicyCompliance_ex));
				UpdateList("");
			} 
			catch ( PendingLockDatabaseException PendingLockDatabase_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: PendingLockDatabaseException");
                UpdateList(string.Format("Error: {0}", PendingLockDatabase_ex));
				UpdateList("");
			} 
			catch ( PermissionDeniedException PermissionDenied_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: PermissionDeniedException");
                UpdateList(string.Format("Error: {0}", PermissionDenied_ex));
				UpdateList("");
			} 
			catch ( ProductVersionMismatchException ProductVersionMismatch_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: ProductVersionMismatchException");
                UpdateList(string.Format("Error: {0}", ProductVersionMismatch_ex));
				UpdateList("");
			} 
			catch ( RestoreFileExistsException RestoreFileExists_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: RestoreFileExistsException");
                UpdateList(string.Format("Error: {0}", RestoreFileExists_ex));
				UpdateList("");
			} 
			catch ( SchemaVersionMismatchException SchemaVersionMismatch_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: SchemaVersionMismatchException");
                UpdateList(string.Format("Error: {0}", SchemaVersionMismatch_ex));
				UpdateList("");
			} 
			catch ( SQLMissingLoginException SQLMissingLogin_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: SQLMissingLoginException");
                UpdateList(string.Format("Error: {0}", SQLMissingLogin_ex));
				UpdateList("");
			} 
			catch ( SQLServerFileVersionException SQLServerFileVersion_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: SQLServerFileVersionException");
                UpdateList(string.Format("Error: {0}", SQLServerFileVersion_ex));
				UpdateList("");
			} 
			catch ( SQLVersionException SQLVersion_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: SQLVersionException");
                UpdateList(string.Format("Error: {0}", SQLVersion_ex));
				UpdateList("");
			} 
			catch ( SupplementalFileRemovalException SupplementalFileRemoval_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: SupplementalFileRemovalException");
                UpdateList(string.Format("Error: {0}", SupplementalFileRemoval_ex));
				UpdateList("");
			} 
			catch ( SuspiciousMasterUserException SuspiciousMasterUser_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: SuspiciousMasterUserException");
                UpdateList(string.Format("Error: {0}", SuspiciousMasterUser_ex));
				UpdateList("");
			} 
			catch ( TrialToLicensedDatabaseConversionException TrialToLicensedDatabaseConversion_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: TrialToLicensedDatabaseConversionException");
                UpdateList(string.Format("Error: {0}", TrialToLicensedDatabaseConversion_ex));
				UpdateList("");
			} 
			catch ( UnsupportedSQLServerEngineException UnsupportedSQLServerEngine_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: UnsupportedSQLServerEngineException");
                UpdateList(string.Format("Error: {0}", UnsupportedSQLServerEngine_ex));
				UpdateList("");
			} 
			catch ( UpgradePermissionException UpgradePermission_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: UpgradePermissionException");
                UpdateList(string.Format("Error: {0}", UpgradePermission_ex));
				UpdateList("");
			} 
			catch ( System.Exception exception ) 
			{
				// Any exception not matched above lands here; its Message is shown on one line and
				// the full ToString on the next.
				UpdateList("");
				UpdateList("Logon Error (non Act specific): " + exception.Message);
                UpdateList(string.Format("Error: {0}", exception));
				UpdateList("");
			} 
			
			// Attempt to lock the Database if requested
			try 
			{
				// This block runs even when the logon above failed, since every logon exception
				// was caught. A lock attempt on a failed session then surfaces in the catch below.
				if( checkLockDatabase.Checked )
				{
					// Tie into the BeforeDatabaseLock event to see what is happening in the database locking as it happens
					framework.Database.BeforeDatabaseLock += new Act.Framework.Database.DatabaseLockHandler( this.Database_BeforeDatabaseLock );

					// Tie into the AfterDatabaseLock event to see what is happening in the database locking after it happens
					framework.Database.AfterDatabaseLock += new Act.Framework.Database.DatabaseLockHandler( this.Database_AfterDatabaseLock );

					// Both handlers are attached before this call so they can report during and
					// after the lock. Any exception from subscribing or locking is caught and
					// logged below.
					framework.Database.LockDatabase( DatabaseLockReason.RecurPost );
				}
				else
				{
				}
			} 
			catch ( System.Exception exception ) 
			{
				// ToString is logged rather than Message, so the stack trace of a lock failure is
				// visible.
				UpdateList("Error Locking Database: " + exception.ToString());
			} 

			// When locking was requested, the method ends here without logging off. The instance
			// remains in the framework field for Database_AfterDatabaseLock to unlock, log off and
			// dispose.
			this.Cursor = Cursors.Default;

			// check to see if we locked the database or not
			if ( checkLockDatabase.Checked )
			{
				// don't log off...wait until for the lockdatabase event
			}
			else
			{
				// logoff from the database
				UpdateList("Logging off of the Database");
				// Runs whether or not LogOn succeeded, because reaching this branch depends only
				// on the checkbox.
				framework.LogOff();

				// dispose of the act framework object
				UpdateList("Disposing of the ActFramework");
				// After Dispose the field still references this instance; the next login or
				// framework test replaces it.
				framework.Dispose();

				UpdateList("Logon test completed at " + System.DateTime.Now.ToString());

				// Puts the caret back in the username box, ready for another attempt.
				textUsername.Focus();
			}
		}

		// this method takes care of unlocking the database after it has been locked
		private void Database_AfterDatabaseLock( object sender, Act.Framework.Database.DatabaseLockInformation databaseLockInformation )
		{

			// Dumps every DatabaseLockInformation property the event delivers. Enum and numeric
			// values are converted with ToString, and string values are concatenated directly.
			UpdateList("Lock info (Comments): " + databaseLockInformation.Comments);
			UpdateList("Lock info (LockHost): " + databaseLockInformation.LockHost);
			UpdateList("Lock info (LockReason): " + databaseLockInformation.LockReason.ToString());
			UpdateList("Lock info (LockType): " + databaseLockInformation.LockType.ToString());
			UpdateList("Lock info (NumberOfMinutes): " + databaseLockInformation.NumberOfMinutes.ToString());
			UpdateList("Lock info (Server): " + databaseLockInformation.Server);
            UpdateList("Lock info (UserId): " + databaseLockInformation.UserId.ToString());


			UpdateList("*** Database Locked ***");

			// Unlock the database
			try
			{
				UpdateList("Attempting to UnLock the database.");
				// A failed unlock is only logged; the log-off and dispose below still run, so the
				// session is released either way.
				framework.Database.UnlockDatabase();
			} 
			catch ( System.Exception exception ) 
			{
				UpdateList("Error Unlocking Database: " + exception.ToString());
			} 

			// do the actual logoff...
			// ...ONLY if we successfully locked the database
			// logoff from the database

			UpdateList("Logging off of the Database");
			// Acts on the shared field, not on an instance captured at subscription. It is
			// therefore the instance stored by whichever login handler requested the lock.
			framework.LogOff();

			// dispose of the act framework object
			UpdateList("Disposing of the ActFramework");
			framework.Dispose();

            UpdateList("Logon test completed at " + System.DateTime.Now.ToString());

			// Completes the same closing sequence the login handlers run when no lock is
			// requested, ending with focus on the username box.
			textUsername.Focus();
		}

		
		// This method displays the lock information as it is getting ready to lock the database.
		private void Database_BeforeDatabaseLock( object sender, Act.Framework.Database.DatabaseLockInformation databaseLockInformation )
		{			
			// Only announces the attempt; the lock details are printed once the lock completes, in
			// Database_AfterDatabaseLock.
			UpdateList("Attempting to Lock the database.");
		}

		// convienence method to add text to the listbox...
		private void UpdateList( string datain )
		{
			// Every progress line in the UpdateList-based tests goes through here, in call order.
			listResults.Items.Add( datain );
			// Refresh repaints the list box immediately. Without it, lines added before a long
			// blocking call such as LogOn would not appear until the handler returned. Calls that
			// add to listResults.Items directly skip this repaint.
			listResults.Refresh();
		}

		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			// The start folder and filter are reset on every click, so the dialog always opens at
			// C:\ showing only *.PAD files.
			cdOpenFile.InitialDirectory = @"C:\";
			cdOpenFile.Filter = @"ACT! Database (*.PAD)|*.PAD";
			// Cancel returns early and leaves textDatabase unchanged. Any other result copies the
			// selected path.
			DialogResult result =  cdOpenFile.ShowDialog();

			// User clicked Cancel
			if( result == DialogResult.Cancel )
				return;

			// FileName is the full path of the selected file. Both login handlers and the OLE DB
			// test read it back from textDatabase.
			string sFileName = cdOpenFile.FileName;

			UpdateList("Using database: " + sFileName);

			textDatabase.Text = sFileName;

		}

		private void buttonExit_Click(object sender, System.EventArgs e)
		{
			// Application.Exit ends the message loop started in Main. The same button is the
			// form's CancelButton, so Esc triggers it too.
			Application.Exit();
		}

		/// <summary>
		/// Checks only that the framework can be constructed and disposed; no logon is attempted.
		/// </summary>
		private void buttonTestFramework_Click(object sender, System.EventArgs e)
		{
			listResults.Items.Clear();

			UpdateList("ActFramework test started at " + System.DateTime.Now.ToString());

			// instantiate the act! framework object
			UpdateList("Creating the ActFramework");
			
			try
			{
				// The new instance overwrites the shared field, as buttonLoginWithPad_Click does.
				framework = new Act.Framework.ActFramework();
				listResults.Items.Add("***** ActFramework created successfully *****");
			} 
			catch ( System.Exception exception ) 
			{
				listResults.Items.Add("Error creating ActFramework: " + exception.Message);
				// Returning here skips Dispose, since construction failed and this call produced
				// no object to release.
				return;
			} 


			// dispose of the act framework object
			listResults.Items.Add("Disposing of the ActFramework");

			// Disposed straight after construction; this line is added with Items.Add directly, so
			// it shows when the handler returns.
			framework.Dispose();
		}

		/// <summary>
		/// Tests the OLE DB path independently of ActFramework, using the same database path, user
		/// name and password fields.
		/// </summary>
		private void buttonTestOLE_Click(object sender, System.EventArgs e)
		{
			listResults.Items.Clear();

			UpdateList("ACT! OLE/DB test started at " + System.DateTime.Now.ToString());

			try
			{
				UpdateList("Creating new System.Data.OleDb.OleDbConnection " + System.DateTime.Now.ToString());
				System.Data.OleDb.OleDbConnection newConnection = new System.Data.OleDb.OleDbConnection();

				UpdateList("Setting Connection String " + System.DateTime.Now.ToString());
				// The builder quotes values that contain separators such as ';' or '='. A password
				// with such characters therefore cannot break the connection string, as plain
				// concatenation could.
				System.Data.OleDb.OleDbConnectionStringBuilder connectionBuilder = new System.Data.OleDb.OleDbConnectionStringBuilder();
				connectionBuilder.Provider = "ACTOLEDB.1";
				connectionBuilder["User ID"] = textUsername.Text;
				// DataSource takes the database path as typed or browsed, the same value the
				// file-path LogOn uses.
				connectionBuilder.DataSource = textDatabase.Text;
				// With PersistSecurityInfo true, the password remains readable in the
				// ConnectionString after Open.
				connectionBuilder.PersistSecurityInfo = true;
				connectionBuilder["Password"] = textPassword.Text;
				newConnection.ConnectionString = connectionBuilder.ConnectionString;

				UpdateList("Doing a connection.Open() " + System.DateTime.Now.ToString());
				// Open is where the provider is loaded and credentials are checked, so most
				// failures of this test surface here.
				newConnection.Open();

				UpdateList("Doing a connection.Close() " + System.DateTime.Now.ToString());
				// Closed immediately; the test only proves a connection can be established.
				newConnection.Close();

				UpdateList("Test complete");
			} 
			catch ( System.Exception exception ) 
			{
				// Only the exception's Message is shown here, without its type or stack trace.
				listResults.Items.Add("Error creating OLE connection: " + exception.Message);
			} 
		}

		/// <summary>
		/// Same flow as buttonLoginWithPad_Click, but it logs on by machine and database name and
		/// keeps its framework in a local variable. That local is copied to the shared field only
		/// when locking is requested.
		/// </summary>
		private void buttonDatabaseLogin_Click(object sender, System.EventArgs e)
		{
			listResults.Items.Clear();

			UpdateList("Logon test using Machine name and Database name started at " + System.DateTime.Now.ToString());

			// instantiate the act! framework object
			UpdateList("Creating the ActFramework");
			// The local instance leaves the shared framework field untouched unless the lock
			// branch below stores it there.
			Act.Framework.ActFramework myframework = new ActFramework();

			this.Cursor = Cursors.WaitCursor;

			// attempt to logon 
			try
			{
				UpdateList("Attempting to Logon to the Database");

				// Only the file name without extension is used, so for a database path ending in
				// Sales.PAD the database name passed is Sales. An empty path gives an empty name.
				String databaseName = System.IO.Path.GetFileNameWithoutExtension(textDatabase.Text);
				UpdateList("Logging On using " + databaseName + " on machine: " + textMachineName.Text);

				// The argument order differs from the path-based overload: user, password,
				// machine, then database name.
				myframework.LogOn(textUsername.Text, textPassword.Text, textMachineName.Text, databaseName);

				UpdateList("Checking IsLoggedOn");

				if( myframework.IsLoggedOn == true )
				{
					UpdateList("");
					UpdateList("***** Logged On Successfully *****");
					UpdateList("");
				}
			}
			catch ( ActVersionMismatchException ActVersionMismatch_ex ) 
			{
				// Unlike the path-based login, these catches print only the exception type,
				// without message or stack trace.
				UpdateList("");
				UpdateList("Logon Error: ActVersionMismatchException");
				UpdateList("");
			} 
			catch ( CannotOpenBackupDeviceException CannotOpenBackupDevice_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: CannotOpenBackupDeviceException");
				UpdateList("");
			} 
			catch ( CumulativeUserCountException CumulativeUserCount_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: CumulativeUserCountException");
				UpdateList("");
			} 
			catch ( DatabaseConfigTableException DatabaseConfigTable_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: DatabaseConfigTableException");
				UpdateList("");
			} 
			catch ( DatabaseMaintenanceException DatabaseMaintenance_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: DatabaseMaintenanceException");
				UpdateList("");
			} 
			catch ( DuplicateEntityException DuplicateEntity_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: DuplicateEntityException");
				UpdateList("");
			} 
			catch ( EntityInUseException EntityInUse_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: EntityInUseException");
				UpdateList("");
			} 
			catch ( FrameworkVersionMismatchException FrameworkVersionMismatch_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: FrameworkVersionMismatchException");
				UpdateList("");
			} 
			catch ( InactiveUserException InactiveUser_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: InactiveUserException");
				UpdateList("");
			} 
			catch ( InvalidLogonException InvalidLogon_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: InvalidLogonException");
				UpdateList("");
			} 
			catch ( InvalidUpgradeStateException InvalidUpgradeState_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: InvalidUpgradeStateException");
				UpdateList("");
			} 
			catch ( LanguageMismatchException LanguageMismatch_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: LanguageMismatchException");
				UpdateList("");
			} 
			catch ( LockedDatabaseException LockedDatabase_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: LockedDatabaseException");
				UpdateList("");
			} 
			catch ( MaximumActiveUsersException MaximumActiveUsers_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: MaximumActiveUsersException");
				UpdateList("");
			} 
			catch ( MetaDataException MetaData_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: MetaDataException");
				UpdateList("");
			} 
			catch ( MissingDatabaseException MissingDatabase_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: MissingDatabaseException");
				UpdateList("");
			} 
			catch ( MissingMasterDatabaseException MissingMasterDatabase_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: MissingMasterDatabaseException");
				UpdateList("");
			} 
			catch ( NonSyncRemoteUserException NonSyncRemoteUser_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: NonSyncRemoteUserException");
				UpdateList("");
			} 
			catch ( NotLoggedOnException NotLoggedOn_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: NotLoggedOnException");
				UpdateList("");
			} 
			catch ( PADObjectException PADObject_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: PADObjectException");
				UpdateList("");
			} 
			catch ( PasswordPolicyComplianceException PasswordPolicyCompliance_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: PasswordPolicyComplianceException");
				UpdateList("");
			} 
			catch ( PendingLockDatabaseException PendingLockDatabase_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: PendingLockDatabaseException");
				UpdateList("");
			} 
			catch ( PermissionDeniedException PermissionDenied_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: PermissionDeniedException");
				UpdateList("");
			} 
			catch ( ProductVersionMismatchException ProductVersionMismatch_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: ProductVersionMismatchException");
				UpdateList("");
			} 
			catch ( RestoreFileExistsException RestoreFileExists_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: RestoreFileExistsException");
				UpdateList("");
			} 
			catch ( SchemaVersionMismatchException SchemaVersionMismatch_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: SchemaVersionMismatchException");
				UpdateList("");
			} 
			catch ( SQLMissingLoginException SQLMissingLogin_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: SQLMissingLoginException");
				UpdateList("");
			} 
			catch ( SQLServerFileVersionException SQLServerFileVersion_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: SQLServerFileVersionException");
				UpdateList("");
			} 
			catch ( SQLVersionException SQLVersion_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: SQLVersionException");
				UpdateList("");
			} 
			catch ( SupplementalFileRemovalException SupplementalFileRemoval_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: SupplementalFileRemovalException");
				UpdateList("");
			} 
			catch ( SuspiciousMasterUserException SuspiciousMasterUser_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: SuspiciousMasterUserException");
				UpdateList("");
			} 
			catch ( TrialToLicensedDatabaseConversionException TrialToLicensedDatabaseConversion_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: TrialToLicensedDatabaseConversionException");
				UpdateList("");
			} 
			catch ( UnsupportedSQLServerEngineException UnsupportedSQLServerEngine_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: UnsupportedSQLServerEngineException");
				UpdateList("");
			} 
			catch ( UpgradePermissionException UpgradePermission_ex ) 
			{
				UpdateList("");
				UpdateList("Logon Error: UpgradePermissionException");
				UpdateList("");
			} 
			catch ( System.Exception exception ) 
			{
				UpdateList("");
				// Only Message is shown for non-ACT exceptions here.
				UpdateList("Logon Error (non Act specific): " + exception.Message);
				UpdateList("");
			} 
			
			// Attempt to lock the Database if requested
			try 
			{
				// The handlers below read the shared field, which is why the local instance is
				// assigned to it before subscribing.
				if( checkLockDatabase.Checked )
				{
					// the lock handlers log off and dispose of this instance
					framework = myframework;

					// Tie into the BeforeDatabaseLock event to see what is happening in the database locking as it happens
					myframework.Database.BeforeDatabaseLock += new Act.Framework.Database.DatabaseLockHandler( this.Database_BeforeDatabaseLock );

					// Tie into the AfterDatabaseLock event to see what is happening in the database locking after it happens
					myframework.Database.AfterDatabaseLock += new Act.Framework.Database.DatabaseLockHandler( this.Database_AfterDatabaseLock );

					// Same lock reason as the file-path login, written with its fully qualified
					// name.
					myframework.Database.LockDatabase( Act.Framework.DatabaseLockReason.RecurPost );
				}
				else
				{
				}
			} 
			catch ( System.Exception exception ) 
			{
				UpdateList("Error Locking Database: " + exception.ToString());
			} 

			// As in the other login handler, when locking was requested control ends here and the
			// log-off waits for Database_AfterDatabaseLock.
			this.Cursor = Cursors.Default;

			// check to see if we locked the database or not
			if ( checkLockDatabase.Checked )
			{
				// don't log off...wait until for the lockdatabase event
			}
			else
			{
				// logoff from the database
				UpdateList("Logging off of the Database");
				// Logs off the local instance, whether or not LogOn succeeded.
				myframework.LogOff();

				// dispose of the act framework object
				UpdateList("Disposing of the ActFramework");
				// Releases the local instance; the shared field is not touched on this path.
				myframework.Dispose();

				UpdateList("Logon test completed at " + System.DateTime.Now.ToString());

				// Returns focus to the username box for the next attempt.
				textUsername.Focus();
			}
			
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Defaults the server box to this computer's name; the user can overwrite it before
			// using the database-name login.
			textMachineName.Text = System.Environment.MachineName;
		}

		private void buttonLicenseInfo_Click(object sender, System.EventArgs e)
		{
			// Clears output from any earlier test.
			listResults.Items.Clear();
			UpdateList("Getting License Info");

			// Reads license state from a new LicenseManager without logging on or creating an
			// ActFramework. Unlike the other test handlers, no try/catch surrounds these property
			// reads.
			Act.Shared.Licensing.LicenseManager license = new Act.Shared.Licensing.LicenseManager();
			// Non-string values are converted with ToString; string properties such as the serial
			// numbers are concatenated as they are.
			UpdateList("API Allowed: " + license.IsAPIAllowed.ToString() );
			UpdateList("ContactLimit: " + license.ContactLimit.ToString() );
			UpdateList("Entitled Business Care Serial: " + license.EntitledBusinessCareSerial );
			UpdateList("Entitled Date: " + license.EntitledDate.ToString() );
			UpdateList("EntitledTier: " + license.EntitledTier.ToString() );
			UpdateList("Is APC Hosted: " + license.IsAPCHosted.ToString() );
			UpdateList("Is Hosted: " + license.IsHosted.ToString() );
			UpdateList("IsSerialPremiumPlus: " + license.IsSerialPremiumPlus.ToString() );
			UpdateList("IsTierSubscription: " + license.IsTierSubscription.ToString() );
			UpdateList("ProductTier: " + license.ProductTier.ToString() );
			UpdateList("SerialNumber: " + license.SerialNumber );
			UpdateList("State: " + license.State.ToString() );
			// The last property printed; the list then holds one line per LicenseManager property
			// read above.
			UpdateList("TrialDaysRemaining: " + license.TrialDaysRemaining.ToString() );
		}
	}
}

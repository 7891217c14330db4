using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ACTLoginTest;
using Xunit;

// one Windows Forms display: the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ACTLoginTest.Tests
{
    public class Form1Tests : IDisposable
    {
        private readonly Form1 form = new Form1();
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public Form1Tests()
        {
            Directory.CreateDirectory(folder);
            // The form is shown so its buttons can be selected, because PerformClick does nothing
            // on a button that is not visible and enabled.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(folder, true);
            Environment.SetEnvironmentVariable("ACT_DATABASES", null);
        }

        private T Find<T>(string name) where T : Control
        {
            // The search includes nested controls. Single fails the test when no control has that
            // name or two do, and the cast fails when the control is of another type.
            return (T)form.Controls.Find(name, true).Single();
        }

        private string[] Click(string button)
        {
            Find<Button>(button).PerformClick();
            // The list is read after the click handler has returned. Cast throws if any item is
            // not a string.
            return Find<ListBox>("listResults").Items.Cast<string>().ToArray();
        }

        private string WritePad(string name, string text)
        {
            string path = Path.Combine(folder, name + ".PAD");
            File.WriteAllText(path, text);
            return path;
        }

        private void TypeIn(string database, string user, string password, bool lockDatabase = false)
        {
            // All four fields are set every time, so no value from an earlier step of the same
            // test carries over. The lock box stays off unless asked for.
            Find<TextBox>("textDatabase").Text = database;
            Find<TextBox>("textUsername").Text = user;
            Find<TextBox>("textPassword").Text = password;
            Find<CheckBox>("checkLockDatabase").Checked = lockDatabase;
        }

        [Fact]
        public void WindowStartsWithIconAndMachineName()
        {
            Assert.True(form.Visible);
            Assert.Equal("ACT! Login Tester", form.Text);
            // the blank placeholder from Form1.resx, not the default icon
            Assert.Equal(0, form.Icon.ToBitmap().GetPixel(16, 16).A);
            Assert.Equal(Environment.MachineName, Find<TextBox>("textMachineName").Text);
        }

        [Fact]
        public void TestFrameworkConnectionCreatesAndDisposes()
        {
            string[] lines = Click("buttonTestFramework");
            Assert.Contains("***** ActFramework created successfully *****", lines);
            Assert.Equal("Disposing of the ActFramework", lines.Last());
        }

        [Fact]
        public void LoginWithPadChecksDatabaseUserAndPassword()
        {
            // The blank line is passed over, so Bob is still the second user, and his password is
            // empty.
            string pad = WritePad("Sales", "Ann=secret\n\nBob=\n");

            // User names match without regard to case, so ANN finds Ann.
            TypeIn(pad, "ANN", "secret");
            string[] lines = Click("buttonLoginWithPad");
            Assert.Contains("***** Logged On Successfully *****", lines);
            Assert.StartsWith("Logon test completed at ", lines.Last());

            // Passwords are compared exactly, so Secret is refused.
            TypeIn(pad, "Ann", "Secret");
            Assert.Contains("Logon Error: InvalidLogonException", Click("buttonLoginWithPad"));

            TypeIn(pad, "Carl", "");
            Assert.Contains("Logon Error: InvalidLogonException", Click("buttonLoginWithPad"));

            TypeIn("", "Ann", "secret");
            Assert.Contains("Logon Error: MissingDatabaseException", Click("buttonLoginWithPad"));

            // Bob's line has no '=', and the whole file is checked before any user is looked up,
            // so even the valid Ann fails.
            TypeIn(WritePad("Broken", "Ann=secret\nBob\n"), "Ann", "secret");
            Assert.Contains("Logon Error: PADObjectException", Click("buttonLoginWithPad"));
        }

        [Fact]
        public void LoginWithPadLocksAndUnlocks()
        {
            TypeIn(WritePad("Sales", "Ann=secret\nBob=\n"), "bob", "", true);
            string[] lines = Click("buttonLoginWithPad");
            Assert.Contains("Attempting to Lock the database.", lines);
            Assert.Contains("Lock info (LockReason): RecurPost", lines);
            // Bob is on the second user line, so his id is 2.
            Assert.Contains("Lock info (UserId): 2", lines);
            Assert.Contains("*** Database Locked ***", lines);
            Assert.Contains("Attempting to UnLock the database.", lines);
            Assert.DoesNotContain(lines, line => line.StartsWith("Error"));
            Assert.StartsWith("Logon test completed at ", lines.Last());
        }

        [Fact]
        public void LoginWithDatabaseNameOnThisMachineOnly()
        {
            Environment.SetEnvironmentVariable("ACT_DATABASES", folder);
            TypeIn(WritePad("Sales", "Ann=secret\n"), "Ann", "secret", true);
            string[] lines = Click("buttonDatabaseLogin");
            Assert.Contains("***** Logged On Successfully *****", lines);
            Assert.Contains("*** Database Locked ***", lines);
            Assert.StartsWith("Logon test completed at ", lines.Last());

            Find<TextBox>("textMachineName").Text = "another-machine";
            Find<CheckBox>("checkLockDatabase").Checked = false;
            Assert.Contains("Logon Error: MissingDatabaseException", Click("buttonDatabaseLogin"));
        }

        [Fact]
        public void LicenseInfoAnswersUnlicensed()
        {
            string[] lines = Click("buttonLicenseInfo");
            Assert.Equal(14, lines.Length);
            Assert.Equal("API Allowed: False", lines[1]);
            Assert.Equal("TrialDaysRemaining: 0", lines[13]);
        }
    }
}

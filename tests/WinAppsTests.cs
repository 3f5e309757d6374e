/*
 * Tests the WinForms list helpers, the shutdown calls, FTP upload and the hardware-lock lookup.
 * The list tests fill ComboBox, ListBox and CheckedListBox controls from an Access table built
 * fresh for each test, then find and select items by value; displayed text joins the named fields,
 * each followed by a space. The shutdown test reads the calls recorded by ManagementObject, and
 * the FTP test runs a local pyftpdlib server and reads the uploaded file back from disk.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Bradaren;
using Quavarel.HardLock;
using Xunit;

namespace Bradaren.Tests
{
    public class WinAppsTests
    {
        private readonly string m_strConnection;

        public WinAppsTests()
        {
            // Each test gets a new Access file from the Samaneh schema holding three educators,
            // with Sara inactive.
            m_strConnection = TestEnvironment.Jet(TestEnvironment.CreateDatabase(Path.Combine(TestEnvironment.NewFolder(), "db.mdb"), "Samaneh"));
            DataBaseEx.ExecuteNonQuery("INSERT INTO Educator (ID, Name, Family, Active) VALUES (1, 'Reza', 'Amini', 1), (2, 'Ali', 'Karimi', 1), (3, 'Sara', 'Ahmadi', 0)", m_strConnection);
        }

        [Fact]
        public void ComboBoxFillAndQuery()
        {
            ComboBox cmb = new ComboBox();
            // Active educators by Name, descending: Reza before Ali.
            Assert.True(cmb.Fill("Educator", m_strConnection, "Name Family", "ID", "Active = 1", "Name", WinApps.FieldSortType.Descending));
            Assert.Equal(new[] { "Reza Amini ", "Ali Karimi " }, cmb.Items.Cast<ListItems>().Select(i => i.Text));
            // No rows match, so Fill returns false and the ComboBox keeps the two items it already
            // had.
            Assert.False(cmb.Fill("Educator", m_strConnection, "Name", "ID", "ID > 9"));
            Assert.Equal(2, cmb.Items.Count);
            // An empty value field leaves each item's Value as an empty string.
            Assert.True(cmb.Fill("Educator", m_strConnection, "Family", "", "", "Family"));
            Assert.Equal("Ahmadi ", cmb.Items[0].ToString());
            Assert.Equal("", ((ListItems)cmb.Items[0]).Value);

            Assert.True(cmb.Fill("Educator", m_strConnection, "Name", "ID", "", "ID"));
            // Nothing is selected after a fill, so the string read is empty; IndexOf then selects
            // the match and returns its index.
            Assert.Equal(string.Empty, cmb.SelectedItemValue());
            Assert.Equal(1, cmb.IndexOf("2"));
            Assert.Equal("Ali ", cmb.SelectedItemText());
            Assert.Equal("2", cmb.SelectedItemValue());
            // The default's type picks the overload: an int default parses the value, a null
            // object returns the string.
            Assert.Equal(2, cmb.SelectedItemValue(0));
            Assert.Equal("2", cmb.SelectedItemValue((object)null));
            Assert.Equal(2, cmb.IndexOf(3));
            Assert.Equal(-1, cmb.IndexOf(7));
            // IndexOf(7) found nothing, and the int read now returns int.MinValue rather than the
            // default 0.
            Assert.Equal(int.MinValue, cmb.SelectedItemValue(0));

            cmb.InsertItem(0, "None", 0);
            cmb.InsertItem(0, "Code", "x1");
            cmb.InsertItem(0, "Date", (object)14030324);
            Assert.Equal(0, cmb.IndexOf((object)14030324));
            // Object lookups compare by value, so a separately built string still matches x1.
            Assert.Equal(1, cmb.IndexOf((object)new string(new[] { 'x', '1' })));
            // Value returns the index of the item whose value matches: after the three inserts,
            // Reza's ID 1 sits at index 3.
            Assert.Equal(1, cmb.Value("x1"));
            Assert.Equal(3, cmb.Value(1));
            Assert.Equal(-1, cmb.Value("x2"));
        }

        [Fact]
        public void CheckedListAndListBoxFill()
        {
            CheckedListBox clb = new CheckedListBox();
            Assert.True(clb.Fill("Educator", m_strConnection, "Family Name", "ID", "", "Family"));
            Assert.Equal("Ahmadi Sara ", clb.Items[0].ToString());

            ListBox lb = new ListBox();
            Assert.True(lb.Fill("Educator", m_strConnection, "Name Family", "ID", "Active = 1", "Family", WinApps.FieldSortType.Ascending));
            // ListBox texts carry two leading spaces that the ComboBox and CheckedListBox texts
            // lack.
            Assert.Equal(new[] { "  Reza Amini ", "  Ali Karimi " }, lb.Items.Cast<ListItems>().Select(i => i.Text));
            Assert.Equal(1, lb.Value("2"));
            Assert.Equal("  Ali Karimi ", lb.SelectedItemText());
            Assert.Equal("2", lb.SelectedItemValue());
            Assert.Equal(2, lb.SelectedItemValue(0));
            Assert.Equal("2", lb.SelectedItemValue((object)null));
            Assert.Equal(0, lb.Value(1));
            Assert.Equal(-1, lb.Value(9));

            lb.InsertItem(0, "All", "");
            lb.InsertItem(0, "None", 0);
            lb.InsertItem(0, "Other", (object)"o");
            Assert.Equal(new[] { "Other", "None", "All", "  Reza Amini " }, lb.Items.Cast<ListItems>().Take(4).Select(i => i.Text));
            // Unlike the ComboBox, a ListBox fill that finds no rows leaves the list empty.
            Assert.False(lb.Fill("Educator", m_strConnection, "Name", "ID", "ID > 9", "Name"));
            Assert.Empty(lb.Items);
        }

        [Fact]
        public void ShutdownAndRestart()
        {
            ManagementObject.Invocations.Clear();
            WinApps.ShutdownComputer();
            WinApps.RestartComputer();
            // Shutdown and restart each invoke Win32Shutdown once, with flags 1 and 6, in call
            // order.
            Assert.Equal(new[] { "Win32Shutdown 1", "Win32Shutdown 6" }, ManagementObject.Invocations.Select(i => i.Key + " " + i.Value["Flags"]));
        }

        [Fact]
        public void FtpUploadString()
        {
            string strFolder = TestEnvironment.NewFolder();
            int nPort = new Random().Next(40000, 50000);
            using (Process ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + nPort + " -w -d " + strFolder + " -u user -P pass") { UseShellExecute = false, RedirectStandardError = true }))
            {
                try
                {
                    // Polls every 100 ms, at most 50 times (about five seconds), until the server
                    // accepts connections.
                    for (int i = 0; i < 50 && !Listening(nPort); i++)
                        Thread.Sleep(100);
                    WinApps.FtpUploadString("سلام Bradaren", "ftp://127.0.0.1:" + nPort + "/note.txt", "user", "pass");
                    // The file is read as UTF-8, so the Persian text matches only if the upload
                    // sends it that way.
                    Assert.Equal("سلام Bradaren", File.ReadAllText(Path.Combine(strFolder, "note.txt"), Encoding.UTF8));
                }
                finally
                {
                    // Killing in finally stops the server even when the upload or an assertion
                    // throws.
                    ftp.Kill();
                }
            }
        }

        /// <summary>
        /// A successful TCP connect means the port is listening; the client is closed right away.
        /// </summary>
        private static bool Listening(int nPort)
        {
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", nPort))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        [Fact]
        public void HardwareLockFindsNoLicence()
        {
            using (FormAx form = new FormAx())
            {
                Assert.IsType<AxTINYLib.AxTiny>(form.Controls["axTiny"]);
                // With no lock attached, both the form and HardLockManagement report null.
                Assert.Null(form.GetLockInfo());
            }
            Assert.Null(HardLockManagement.GetLockInfo());
        }
    }
}

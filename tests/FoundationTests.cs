/*
 * Checks the shared helpers under the data classes. DataBaseEx runs against a new Access file for
 * each test-class instance, and is also asked for its SQL scripts alone. MetaData reads typed
 * DataRow values with defaults, and string extensions convert Persian digits and letters, numbers,
 * HTML and encrypted text. PersianDateTime is checked for conversion, formatting and ordering.
 * Applications is driven against a local HttpListener that is opened per instance and closed in
 * Dispose. The configuration classes read registry values written by TestEnvironment and pick up
 * each new write on the next property read.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using Bradaren;
using Microsoft.Win32;
using Xunit;

namespace Bradaren.Tests
{
    public class DataBaseExTests
    {
        /// <summary>
        /// Points at an Access file created in a new folder by the constructor. Because xUnit makes
        /// an instance per fact, each fact starts with an empty Setting table.
        /// </summary>
        private readonly string m_strConnection;

        public DataBaseExTests()
        {
            string strFile = TestEnvironment.CreateDatabase(Path.Combine(TestEnvironment.NewFolder(), "db.mdb"), "Samaneh");
            m_strConnection = TestEnvironment.Jet(strFile);
        }

        [Fact]
        public void InsertUpdateDeleteAndReadBack()
        {
            DataBaseEx db = new DataBaseEx("Setting", DatabaseTypes.Access, m_strConnection);
            // The apostrophe is dropped from the value, not doubled: it reads back as Prices list,
            // so a quote in data does not break the generated INSERT.
            db.AddField("NameCAPTION", "Price's list");
            db.AddField("IntValueCAPTION", 250);
            int nID = db.Insert();
            Assert.True(nID > 0);

            DataBaseEx dbEdit = new DataBaseEx("Setting", DatabaseTypes.Access, m_strConnection);
            dbEdit.AddField("IntValueCAPTION", 300);
            dbEdit.AddField("Activate", false);
            // Update takes bare condition text and returns true. The read-back shows both fields
            // changed and NameCAPTION left as it was.
            Assert.True(dbEdit.Update("ID = " + nID));

            DataTable dt = DataBaseEx.Execute("SELECT * FROM Setting WHERE ID = " + nID, m_strConnection);
            Assert.Equal("Prices list", dt.Rows[0]["NameCAPTION"]);
            Assert.Equal(300, dt.Rows[0].ToInt32("IntValueCAPTION"));
            // The default true is not used, because the column holds a stored false.
            Assert.False(dt.Rows[0].ToBoolean("Activate", true));
            Assert.Equal(1, Convert.ToInt32(DataBaseEx.ExecuteScalar("SELECT COUNT(*) FROM Setting", m_strConnection)));
            // ExecuteNonQuery returns the affected row count, 1 for the single row.
            Assert.Equal(1, DataBaseEx.ExecuteNonQuery("UPDATE Setting SET ReceiptSerial = 7", m_strConnection));

            Assert.True(new DataBaseEx("Setting", DatabaseTypes.Access, m_strConnection).Delete("ID = " + nID));
            Assert.Equal(0, Convert.ToInt32(DataBaseEx.ExecuteScalar("SELECT COUNT(*) FROM Setting", m_strConnection)));
        }

        [Fact]
        public void ScriptsAndRefusals()
        {
            // Built without a connection string, the object still produces scripts. Field names
            // are bracketed and strings single-quoted, true is written as 1, and fields keep the
            // order in which they were added.
            DataBaseEx db = new DataBaseEx("T", DatabaseTypes.Access);
            db.AddField("A", 1);
            db.AddField("B", "x");
            db.AddField("C", true);
            Assert.Equal("INSERT INTO T ([A], [B], [C]) VALUES (1, 'x', 1)", db.GetInsertScript());
            Assert.Equal("UPDATE T SET [A] = 1, [B] = 'x', [C] = 1 WHERE ID = 2", db.GetUpdateScript("ID = 2"));
            // An empty condition yields a DELETE with no WHERE clause, which covers the whole
            // table.
            Assert.Equal("DELETE FROM T", db.GetDeleteScript(""));

            // DatabaseTypes.Unknown produces no script. Insert without a connection returns -2,
            // Execute on a missing table returns null, and ExecuteNonQuery on an unreachable file
            // returns -1; none of them throws.
            Assert.Equal("", new DataBaseEx("T", DatabaseTypes.Unknown).GetInsertScript());
            Assert.Equal(-2, db.Insert());
            Assert.Null(DataBaseEx.Execute("SELECT * FROM Missing", m_strConnection));
            Assert.Equal(-1, DataBaseEx.ExecuteNonQuery("SELECT 1", TestEnvironment.Jet("/nonexistent/db.mdb")));
        }

        [Fact]
        public void PersianDateFieldsAreStoredCompact()
        {
            PersianDateTime pdt = new PersianDateTime(14030324, 93015);
            DataBaseEx db = new DataBaseEx("T", DatabaseTypes.Access);
            db.AddField("D", pdt);
            db.AddField("T", pdt, PersianDateTimeParts.Time);
            db.AddField("L", pdt, PersianDateTimeParts.Long);
            // The default part writes the compact date and Time writes the compact time. Long
            // writes date.time with the time as six fractional digits, so 93015 becomes .093015.
            Assert.Equal("INSERT INTO T ([D], [T], [L]) VALUES (14030324, 93015, 14030324.093015)", db.GetInsertScript());

            // The Persian culture writes 2/5 for 2.5; SQL takes the dot whatever the culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fa-IR");
            try
            {
                // Under fa-IR both the INSERT and the UPDATE scripts still use a dot.
                Assert.EndsWith("14030324.093015)", db.GetInsertScript());
                Assert.EndsWith("[L] = 14030324.093015 WHERE ID = 1", db.GetUpdateScript("ID = 1"));
            }
            finally
            {
                // Restoring the culture in finally keeps a failed assert from leaving fa-IR on the
                // thread for later facts.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }

    public class MetaDataTests
    {
        /// <summary>
        /// Wraps one value in a single-column DataRow so the MetaData readers can be called on
        /// column C.
        /// </summary>
        private static DataRow Row(object objValue)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("C", typeof(object));
            dt.Rows.Add(objValue);
            return dt.Rows[0];
        }

        [Fact]
        public void ReadsTypedValues()
        {
            // Arabic-Indic digits with the Arabic thousands separator parse to 12345, and Persian
            // digits with commas parse to a long.
            Assert.Equal(12345, Row("١٢٬٣٤٥").ToInt32("C"));
            Assert.Equal(1234567890123L, Row("۱,۲۳۴,۵۶۷,۸۹۰,۱۲۳").ToInt64("C"));
            // ToBoolean reads yes and a Persian digit one as true. It reads no as false even with
            // a true default.
            Assert.True(Row("yes").ToBoolean("C"));
            Assert.True(Row("۱").ToBoolean("C"));
            Assert.False(Row("no").ToBoolean("C", true));
            Assert.Equal(2.5, Row(2.5).ToDouble("C"));
            Assert.Equal(13990101.1235, Row("13990101.1235").ToPersianDateTime("C").ToCompact(), 6);
        }

        [Fact]
        public void DefaultsOnNullRowOrBadValue()
        {
            // Each reader falls back to its default for a null row, an unparsable value or a
            // missing column. The value 300 does not fit in a byte, so ToByte returns its default
            // of 3.
            Assert.Equal(7, MetaData.ToInt32(null, "C", 7));
            Assert.Equal(7, Row("abc").ToInt32("C", 7));
            Assert.Equal(9, Row(1).ToInt32("Missing", 9));
            Assert.True(MetaData.ToBoolean(null, "C", true));
            Assert.Equal("d", MetaData.ToString(null, "C", "d"));
            // For a null row, ToPersianDateTime gives a value whose Date is 0.
            Assert.Equal(0, MetaData.ToPersianDateTime(null, "C").Date);
            Assert.Equal(3, Row(300).ToByte("C", 3));
        }
    }

    public class FormattingTests
    {
        [Fact]
        public void PersianDigitsLettersAndLiterals()
        {
            // FromPersianDigit maps both Persian and Arabic-Indic digits to Latin ones. Passed
            // true, it also drops non-digits such as the percent sign.
            Assert.Equal("۱۴۰۳", "1403".ToPersianDigit());
            Assert.Equal("1403", "۱۴۰۳".FromPersianDigit());
            Assert.Equal("123", "١٢٣".FromPersianDigit());
            Assert.Equal("50", "۵۰%".FromPersianDigit(true));
            // FromPersianLetter trims the text and turns Persian yeh and kaf into their Arabic
            // forms, and ToPersianLetter reverses this. The Literal pair converts letters and
            // digits together.
            Assert.Equal("علي كريمي", " علی کریمی ".FromPersianLetter());
            Assert.Equal("علی", "علي".ToPersianLetter());
            Assert.Equal("علي 12", "علی ۱۲".FromPersianLiteral());
            Assert.Equal("علی ۱۲", "علي 12".ToPersianLiteral());
        }

        [Fact]
        public void NumberConversions()
        {
            // Slashes and thousands commas are stripped before parsing. A stray letter or a value
            // beyond the Int32 range gives 0, while ToInt64 takes the larger value.
            Assert.Equal(14030324, "1403/03/24".ToInt32());
            Assert.Equal(1234, "۱,۲۳۴".ToInt32());
            Assert.Equal(0, "12a".ToInt32());
            Assert.Equal(0, "99999999999".ToInt32());
            Assert.Equal(99999999999L, "99999999999".ToInt64());
            Assert.Equal(12.5, "12.5".ToDouble());
            // The Persian decimal separator reads as a decimal point.
            Assert.Equal(12.5, "۱۲٫۵".ToDouble());
            Assert.Equal(1250.5, "1,250.5".ToDouble());
            Assert.Equal(0, "abc".ToDouble());
            // The object overloads accept a boxed string and return 0 for null.
            Assert.Equal(5, ((object)"5").ToInt32());
            Assert.Equal(0, ((object)null).ToDouble());
            Assert.True("١٢3".IsNumber());
            Assert.False("12a".IsNumber());
            // PutZeroTo left-pads with zeros to the given width, so 42 at width 4 becomes 0042.
            Assert.Equal("0042", 42.PutZeroTo(4));
        }

        [Fact]
        public void ScriptChecks()
        {
            Assert.True("Hello, World 1".IsLatinString());
            Assert.False("Hello علی".IsLatinString());
            // With these flags a space makes the check fail, although the default call accepts
            // spaces, commas and digits.
            Assert.False("a b".IsLatinString(true, true, false));
            // The two calls differ only in the first flag, and with it off the same Persian text
            // fails. Latin text fails even with every flag on.
            Assert.True("علی ۱۲".IsPersianString(true, false, false, true));
            Assert.False("علی ۱۲".IsPersianString(false, false, false, true));
            Assert.False("Ali".IsPersianString(true, true, true, true));
        }

        [Fact]
        public void SafetyAndHtml()
        {
            // A SQL keyword pair makes IsSafe return false. A keyword inside a longer word, such
            // as and inside sandwich, does not.
            Assert.False("1 UNION SELECT".IsSafe());
            Assert.True("Ali Rezaei".IsSafe());
            Assert.True("a sandwich for Ali".IsSafe());
            // MakeSafe trims the text and cuts it at a conditional-comment opener. Given a length,
            // it keeps at most that many characters without the trailing space, so ab cd becomes
            // ab.
            Assert.Equal("abc", " abc<!--[if ".MakeSafe());
            Assert.Equal("ab", "ab cd".MakeSafe(3));
            Assert.True("<p>hi".HasHTMLTags());
            Assert.True("say <b>hi</b>".HasHTMLTags());
            Assert.False("plain text".HasHTMLTags());
            // HtmlToPlainText removes script blocks with their content, in any letter case and
            // across line breaks. It also strips tags, &nbsp; and tabs, leaving one newline after
            // the heading text and one after the paragraph text.
            Assert.Equal("Title\nBody\n", "<html><script>x()</script><h1>Title</h1>\n\t<p>Body&nbsp;</p>\n</html>".HtmlToPlainText());
            Assert.Equal("Title\n", "<SCRIPT>\nx()\n</SCRIPT><h1>Title</h1>".HtmlToPlainText());
        }

        [Fact]
        public void TextHelpers()
        {
            // FormatEx fills each # with the next character and turns any # left unfilled into a
            // space.
            Assert.Equal("12-345", "12345".FormatEx("##-###"));
            Assert.Equal("1  ", "1".FormatEx("###"));
            Assert.Equal("abc", "abcdef".Truncate(3));
            Assert.Equal("", ((string)null).Truncate(3));
            Assert.Equal(2, "a-b-c".CountOf('-'));
            Assert.Equal("123", "a1b2c3".RemoveNonDigitChars());
            Assert.Equal("Hello World", "hELLO wORLD".ToCapital());

            DataTable dt = new DataTable();
            dt.Columns.Add("N", typeof(int));
            dt.Rows.Add(2); dt.Rows.Add(3); dt.Rows.Add(1);
            // Resort returns the rows ordered by the named column in the given direction.
            DataTable dtSorted = dt.Resort("N", "DESC");
            Assert.Equal(new object[] { 3, 2, 1 }, new[] { dtSorted.Rows[0][0], dtSorted.Rows[1][0], dtSorted.Rows[2][0] });
        }

        [Fact]
        public void EncryptAndDecrypt()
        {
            // The one-argument Encrypt and Decrypt use a built-in key. With an explicit key, a
            // different key does not give back the text. Short keys and non-Latin keys also
            // round-trip, and input that is not Base64 decrypts to an empty string.
            string strSecret = "پنل 0912".Encrypt();
            Assert.NotEqual("پنل 0912", strSecret);
            Assert.Equal("پنل 0912", strSecret.Decrypt());
            Assert.Equal("text", Cryptography.Decrypt(Cryptography.Encrypt("text", "key12345"), "key12345"));
            Assert.NotEqual("text", Cryptography.Decrypt(Cryptography.Encrypt("text", "key12345"), "other999"));
            Assert.Equal("text", Cryptography.Decrypt(Cryptography.Encrypt("text", "key"), "key"));
            Assert.Equal("text", Cryptography.Decrypt(Cryptography.Encrypt("text", "کلید رمز"), "کلید رمز"));
            Assert.Equal("", "not base64!".Decrypt());
        }
    }

    public class PersianDateTimeTests
    {
        [Fact]
        public void KnownDayBothWays()
        {
            // 13 June 2024 falls on 1403/03/24, so Date is 14030324 and the time 09:30:15 reads as
            // 93015.
            PersianDateTime pdt = new PersianDateTime(new DateTime(2024, 6, 13, 9, 30, 15));
            Assert.Equal(14030324, pdt.Date);
            Assert.Equal(93015, pdt.ToCompactTime());
            // The string constructor takes slash-separated parts without padding, and 0/0/0 stands
            // for midnight. YYYY/MM/DD pads the month and day.
            Assert.Equal("1403/03/24", new PersianDateTime("1403/3/24", "0/0/0").ToString("YYYY/MM/DD", true));
            // The twelfth month never has 31 days, so this throws. Dashes in place of slashes give
            // a FormatException.
            Assert.Throws<ArgumentOutOfRangeException>(() => new PersianDateTime(14031231, 0));
            Assert.Throws<FormatException>(() => new PersianDateTime("1403-03-24", "0/0/0"));
        }

        [Fact]
        public void CompactFormsAndStrings()
        {
            // The integer part holds the date and six fractional digits hold the time, so .123456
            // means 12:34:56.
            PersianDateTime pdt = PersianDateTime.FromCompactFormat(13990101.123456);
            Assert.Equal(13990101, pdt.ToCompactDate());
            Assert.Equal(123456, pdt.ToCompactTime());
            Assert.Equal(13990101.123456, pdt.ToCompact(), 6);
            // A boxed decimal is accepted, with .1235 read as the time 123500. A default value
            // converts to 0.
            Assert.Equal(13990101.1235, new PersianDateTime((object)13990101.1235m).ToCompact(), 6);
            Assert.Equal(0, new PersianDateTime().ToCompact());

            // Single letters print unpadded and doubled ones padded. hhmm takes the hours and
            // minutes of 123456, giving 1234.
            Assert.Equal("1399/1/1", pdt.ToString("Y/M/D", true));
            Assert.Equal("1399/01/01", pdt.ToString("YYYY/MM/DD", true));
            Assert.Equal("13990101", pdt.ToString("yyyyMMdd", true));
            Assert.Equal("1234", pdt.ToString("hhmm", true));
        }

        [Fact]
        public void Ordering()
        {
            PersianDateTime pdtEarly = new PersianDateTime(14030324, 90000);
            PersianDateTime pdtLate = new PersianDateTime(14030324, 100000);
            Assert.True(pdtEarly < pdtLate);
            Assert.True(pdtLate > pdtEarly);
            Assert.True(pdtEarly <= new PersianDateTime(14030324, 90000));
            // Dates are compared before times, so 1402/12/29 23:59:59 is still earlier than any
            // time on 1403/03/24.
            Assert.True(pdtLate >= new PersianDateTime(14021229, 235959));
            Assert.False(pdtLate < pdtEarly);
        }
    }

    public class ApplicationsTests : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly string m_strUrl;

        public ApplicationsTests()
        {
            // Random.Next excludes its upper bound, so the port lies between 20000 and 39999.
            int nPort = new Random().Next(20000, 40000);
            m_strUrl = "http://127.0.0.1:" + nPort + "/";
            m_listener.Prefixes.Add(m_strUrl);
            m_listener.Start();
            // Answers each request with body of followed by the path, with status 404 for /missing
            // and 200 otherwise. Close in Dispose makes GetContext throw, and the empty catch then
            // ends the loop. IsBackground keeps the thread from holding the process open.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext ctx = m_listener.GetContext();
                        byte[] arrBody = System.Text.Encoding.UTF8.GetBytes("body of " + ctx.Request.Url.AbsolutePath);
                        ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath == "/missing" ? 404 : 200;
                        ctx.Response.OutputStream.Write(arrBody, 0, arrBody.Length);
                        ctx.Response.Close();
                    }
                }
                catch
                {
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        [Fact]
        public void ConnectAndDownload()
        {
            // IsConnectToSite returns true for the 200 answer and false for 404. DownloadFile
            // writes the body and returns true for the 200 path and false for 404.
            Assert.True(Applications.IsConnectToSite(m_strUrl + "ping"));
            Assert.False(Applications.IsConnectToSite(m_strUrl + "missing"));

            string strFile = Path.Combine(TestEnvironment.NewFolder(), "page.txt");
            Assert.True(Applications.DownloadFile(m_strUrl + "page", strFile));
            Assert.Equal("body of /page", File.ReadAllText(strFile));
            Assert.False(Applications.DownloadFile(m_strUrl + "missing", strFile + "2"));
        }

        [Fact]
        public void RandomCodes()
        {
            // The default gives six digits, and these flags give ten letters of either case. The
            // third call still yields six digits with no leading zero, and a length of 0 gives an
            // empty string.
            Assert.Matches("^[0-9]{6}$", Applications.GenerateRandomChar());
            Assert.Matches("^[a-zA-Z]{10}$", Applications.GenerateRandomChar(10, false, true, true));
            Assert.Matches("^[1-9][0-9]{5}$", Applications.GenerateRandomChar(3, false));
            Assert.Equal("", Applications.GenerateRandomChar(0));
        }
    }

    public class ConfigurationTests
    {
        [Fact]
        public void ReadsSettingsFromRegistry()
        {
            // Because AppParameters reads the registry on each property access, later writes
            // within the same fact change what it returns.
            TestEnvironment.SetValue(Quavarel.AppParameters.RegkeySamanehDBType, (int)DatabaseTypes.Access);
            TestEnvironment.SetValue(Quavarel.AppParameters.RegkeySamanehDBFilePath, "/data/s.mdb");
            TestEnvironment.SetValue(Quavarel.AppParameters.RegkeyArchiveDBFilePath, "/data/a.mdb");
            Assert.Equal(DatabaseTypes.Access, Samaneh.AppParameters.DatabaseType);
            // For Access the connection string uses the Jet provider with spaces around the file
            // path, and the true value is TRUE.
            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source= /data/s.mdb ", Samaneh.AppParameters.ConnectionString);
            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source= /data/a.mdb ", Samaneh.AppParameters.ArchiveConnectionString);
            Assert.Equal("TRUE", Samaneh.AppParameters.DatabaseTrueValue);

            // Switching to SQLServer builds an Initial Catalog and Data Source string and gives 0
            // as the false value.
            TestEnvironment.SetValue(Quavarel.AppParameters.RegkeySamanehDBType, (int)DatabaseTypes.SQLServer);
            TestEnvironment.SetValue(Quavarel.AppParameters.RegkeySamanehServerName, "srv");
            TestEnvironment.SetValue(Quavarel.AppParameters.RegkeySamanehServerDBName, "/data/s.db");
            Assert.Contains("Initial Catalog= /data/s.db;Data Source= srv", Samaneh.AppParameters.ConnectionString);
            Assert.Equal("0", Samaneh.AppParameters.DatabaseFalseValue);

            // A type stored as a string instead of a number is not recognised, so the type is
            // Unknown and the connection string is empty.
            TestEnvironment.SetValue(Quavarel.AppParameters.RegkeySamanehDBType, "Access");
            Assert.Equal(DatabaseTypes.Unknown, Samaneh.AppParameters.DatabaseType);
            Assert.Equal("", Samaneh.AppParameters.ConnectionString);

            TestEnvironment.SetValue(Quavarel.AppParameters.RegkeyExecutaionPath, "/opt/q");
            // The panel credentials and names are written encrypted, and Settings returns them
            // decrypted.
            TestEnvironment.SetValue(Quavarel.AppParameters.RegkeyPanelUN, "user1".Encrypt());
            TestEnvironment.SetValue(Quavarel.AppParameters.RegkeyPanelPW, "pass1".Encrypt());
            TestEnvironment.SetValue(Quavarel.AppParameters.RegkeyPanelLineNumber, "0300".Encrypt());
            TestEnvironment.SetValue(Quavarel.AppParameters.RegkeyInstitueName, "Bradaren".Encrypt());
            TestEnvironment.SetValue(Quavarel.AppParameters.RegkeyPanelType, (int)SmsPanelTypes.NewPanel);
            // The Quavarel connection string points at a fixed file path under the execution path.
            Assert.Equal(@"Provider=Microsoft.Jet.OLEDB.4.0; data source =/opt/q\09_Database\09_Database.mdb", Quavarel.AppParameters.ConnectionString);
            Assert.Equal("user1", Quavarel.Settings.PanelUsername);
            Assert.Equal("pass1", Quavarel.Settings.PanelPassword);
            Assert.Equal("0300", Quavarel.Settings.PanelLineNumber);
            Assert.Equal("Bradaren", Quavarel.Settings.ShortOwnerName);
            Assert.Equal(SmsPanelTypes.NewPanel, Quavarel.Settings.PanelType);
        }
    }
}

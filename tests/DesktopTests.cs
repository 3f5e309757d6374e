/*
 * Runs the desktop data layer against a prepared database, with one class per kind of record:
 * students, theory sessions, settings and price lists, educators and work hours, and timesheets.
 * Every class's constructor calls TestEnvironment.Desktop(), and xUnit builds a new instance for
 * each fact, so that setup runs before every fact. Each fact takes a record through add,
 * read-back, edit, activation and removal. Later steps assert IDs handed out by earlier ones, so
 * the steps inside a fact pass only in the order written. A removed row reads back as an entity
 * with ID 0, not as null.
 */
using System;
using System.Linq;
using Bradaren;
using Bradaren.Bridadex;
using Bradaren.Samaneh;
using Xunit;

namespace Bradaren.Tests
{
    public class StudentTests
    {
        public StudentTests()
        {
            TestEnvironment.Desktop();
        }

        [Fact]
        public void ManageStudents()
        {
            // An archive row with Student_ID 40 is written first. The add below is then expected
            // to return 41, so new student IDs continue past the ID held in the archive as well as
            // the live table.
            DataBaseEx dbArchive = new DataBaseEx("Student", DatabaseTypes.Access, Samaneh.AppParameters.ArchiveConnectionString);
            dbArchive.AddField("Student_ID", 40);
            Assert.Equal(40, dbArchive.Insert());

            // BirthDate and the other dates are compact Persian yyyymmdd integers.
            StudentEntity student = new StudentEntity { Name = "علی", Family = "Ahmadi", NationalID = "0012345678", Sex = true, Active = true, MilitaryStatus = 3, BirthDate = 13700101, Dispence = true, TheoRetry = 2 };
            int nID = StudentManagment.AddStudent(student);
            Assert.Equal(41, nID);
            // Right after 41 is handed out, GetLastID already reports 42, so it yields the next
            // free ID rather than the last one used.
            Assert.Equal(42, StudentManagment.GetLastID());

            StudentEntity loaded = StudentManagment.GetStudent(nID);
            // The stored name differs from the one given: its Persian yeh comes back as the Arabic
            // yeh, so text is letter-normalised on its way into the database.
            Assert.Equal("علي", loaded.Name);
            Assert.Equal("0012345678", loaded.NationalID);
            Assert.Equal(13700101, loaded.BirthDate);
            Assert.Equal(3, loaded.MilitaryStatus);
            Assert.Equal(2, loaded.TheoRetry);
            Assert.True(loaded.Sex && loaded.Active && loaded.Dispence);

            loaded.Family = "کریمی";
            Assert.True(StudentManagment.EditStudent(loaded));
            // SetClassID and ActivateStudent each change one column for the given ID and return
            // true; the fresh GetStudent below confirms both.
            Assert.True(StudentManagment.SetClassID(nID, 9));
            Assert.True(StudentManagment.ActivateStudent(nID, false));
            loaded = StudentManagment.GetStudent(nID);
            // The edited family name gets the same normalisation: Persian kaf and yeh are read
            // back in their Arabic forms.
            Assert.Equal("كريمي", loaded.Family);
            Assert.Equal(9, loaded.ClassID);
            Assert.False(loaded.Active);

            // The national ID is passed in Persian digits yet matches the Latin digits stored, so
            // the lookup converts digits before querying.
            Assert.Equal(nID, StudentManagment.GetStudentIDWithNationalID("۰۰۱۲۳۴۵۶۷۸"));
            // The name lookup takes Persian letters and finds the Arabic-letter row. The old
            // family name no longer matches after the edit and yields 0, and an empty national ID
            // also yields 0.
            Assert.Equal(nID, StudentManagment.GetStudentIDWithName("علی", "کریمی"));
            Assert.Equal(0, StudentManagment.GetStudentIDWithName("علی", "Ahmadi"));
            Assert.Equal(0, StudentManagment.GetStudentIDWithNationalID(""));

            Assert.True(StudentManagment.RemoveStudent(nID));
            // The removed student reads back with ID 0, and removing ID 0 returns false.
            Assert.Equal(0, StudentManagment.GetStudent(nID).ID);
            Assert.False(StudentManagment.RemoveStudent(0));
        }
    }

    public class TheorySessionTests
    {
        public TheorySessionTests()
        {
            TestEnvironment.Desktop();
        }

        [Fact]
        public void TheorySessionAttendance()
        {
            // Creates sessions 1 to 3 in class 2: the first two belong to student 5 and the third
            // to student 6. AddStudentTheoSession keeps the supplied ID and returns it.
            for (int i = 1; i <= 3; i++)
            {
                StudentTheoSessionEntity session = new StudentTheoSessionEntity { ID = i, StudentID = i < 3 ? 5 : 6, ClassID = 2, StartTime = 800, FinishTime = 1000, EduName = "Rezaei", Date = 14030324, Status = 1, Type = 4 };
                Assert.Equal(i, StudentTheoSessionManagment.AddStudentTheoSession(session));
            }

            StudentTheoSessionEntity loaded = StudentTheoSessionManagment.GetStudentTheoSession(2);
            Assert.Equal(5, loaded.StudentID);
            Assert.Equal("Rezaei", loaded.EduName);
            Assert.Equal(4, loaded.Type);

            loaded.FinishTime = 1030;
            Assert.True(StudentTheoSessionManagment.EditStudentTheoSession(loaded));
            Assert.Equal(1030, StudentTheoSessionManagment.GetStudentTheoSession(2).FinishTime);
            Assert.True(StudentTheoSessionManagment.ActivateStudentTheoSession(2, false));
            // Deactivation is checked by reading the Active column straight from the table.
            Assert.False(Convert.ToBoolean(DataBaseEx.ExecuteScalar("SELECT Active FROM StudentTheoSession WHERE ID = 2", Samaneh.AppParameters.ConnectionString)));

            // Session 1 is gone while session 3, owned by student 6 in the same class, survives.
            // This shows the arguments are the student and then the class.
            Assert.True(StudentTheoSessionManagment.RemoveSessions(5, 2));
            Assert.Equal(0, StudentTheoSessionManagment.GetStudentTheoSession(1).ID);
            Assert.Equal(3, StudentTheoSessionManagment.GetStudentTheoSession(3).ID);
        }
    }

    public class SettingTests
    {
        public SettingTests()
        {
            TestEnvironment.Desktop();
        }

        [Fact]
        public void ManageSettings()
        {
            // In the empty Setting table the first setting gets ID 1 and the next gets 2. A
            // setting with only a name is accepted.
            int nID = SettingManagment.AddSetting(new SettingEntity { Name = "Branch", intValue = 3, strValue = "North" });
            Assert.Equal(1, nID);
            Assert.Equal(2, SettingManagment.AddSetting(new SettingEntity { Name = "Other" }));

            SettingEntity setting = SettingManagment.GetSetting(nID);
            Assert.Equal("North", setting.strValue);
            setting.intValue = 4;
            Assert.True(SettingManagment.EditSetting(setting));
            Assert.Equal(4, SettingManagment.GetSetting(nID).intValue);
            Assert.True(SettingManagment.ActivateSetting(nID, false));
            Assert.True(SettingManagment.RemoveSetting(nID));
            Assert.Equal(0, SettingManagment.GetSetting(nID).ID);

            // An ID that is not there touches no other row, such as one stored with ID 0.
            DataBaseEx.ExecuteNonQuery("INSERT INTO Setting (ID, NameCAPTION) VALUES (0, 'Old')", Samaneh.AppParameters.ConnectionString);
            // Both calls return false for the removed ID instead of reporting success.
            Assert.False(SettingManagment.ActivateSetting(nID, false));
            Assert.False(SettingManagment.RemoveSetting(nID));
            Assert.Equal(1, Convert.ToInt32(DataBaseEx.ExecuteScalar("SELECT COUNT(*) FROM Setting WHERE ID = 0 AND Activate = 1", Samaneh.AppParameters.ConnectionString)));
        }

        [Fact]
        public void SessionPriceList()
        {
            // While the price list has no rows, the lookup returns -2.
            Assert.Equal(-2, TimeSheetManagment.GetSessionPriceByDate(new PersianDateTime(14030101, 0)));
            Assert.True(SettingManagment.AddPriceList(100000, new PersianDateTime(14020101, 0)) > 0);
            Assert.True(SettingManagment.AddPriceList(150000, new PersianDateTime(14030101, 0)) > 0);
            // A second price for a start date already in the list is refused with -101.
            // IsPriceExist matches only an exact start date, so 14020102 is not found.
            Assert.Equal(-101, SettingManagment.AddPriceList(170000, new PersianDateTime(14030101, 0)));
            Assert.True(SettingManagment.IsPriceExist(new PersianDateTime(14020101, 0)));
            Assert.False(SettingManagment.IsPriceExist(new PersianDateTime(14020102, 0)));

            SessionPriceListEntity[] prices = SettingManagment.GetSessionPriceList();
            Assert.Equal(new[] { 14020101, 14030101 }, prices.Select(p => p.StartDate.Date));
            // Once the list has rows, a date before the first start date gives 0 instead of -2.
            // Otherwise the price with the latest start date not after the given date applies:
            // 14021229 falls under the 100000 price from 14020101, and 14030324 under the 150000
            // price from 14030101.
            Assert.Equal(0, TimeSheetManagment.GetSessionPriceByDate(new PersianDateTime(14011229, 0)));
            Assert.Equal(100000, TimeSheetManagment.GetSessionPriceByDate(new PersianDateTime(14021229, 0)));
            Assert.Equal(150000, TimeSheetManagment.GetSessionPriceByDate(new PersianDateTime(14030324, 0)));
        }
    }

    public class EducatorTests
    {
        public EducatorTests()
        {
            TestEnvironment.Desktop();
        }

        [Fact]
        public void ManageEducators()
        {
            // AddEducator keeps the supplied ID 7 and returns it.
            EducatorEntity educator = new EducatorEntity { ID = 7, Name = "Reza", Family = "Amini", Active = true, TreatPercent = 80, salBase = 1000, AllowFemale = true };
            Assert.Equal(7, EducatorManagment.AddEducator(educator));

            EducatorEntity loaded = EducatorManagment.GetEducator(7);
            Assert.Equal("Amini", loaded.Family);
            Assert.Equal(80, loaded.TreatPercent);
            Assert.True(loaded.AllowFemale);

            loaded.salBase = 2000;
            Assert.True(EducatorManagment.EditEducator(loaded));
            Assert.Equal(2000, EducatorManagment.GetEducator(7).salBase);
            Assert.True(EducatorManagment.ActivateEducator(7, false));
            Assert.False(EducatorManagment.GetEducator(7).Active);
            Assert.True(EducatorManagment.RemoveEducator(7));
            Assert.Equal(0, EducatorManagment.GetEducator(7).ID);
        }

        [Fact]
        public void EducatorHoursForEachRestType()
        {
            // With NoRest there are seven work entries. With a 0.5 step the first three start at
            // 7.0, 9.5 and 12.0, which is 2.5 hours apart.
            EducatorHours[] noRest = EduWorkTimeManagment.GetHours(7, EducatorWorkTimeRestTypes.NoRest, 0.5);
            Assert.Equal(7, noRest.Length);
            Assert.All(noRest, h => Assert.Equal(HourTypes.Work, h.HourType));
            Assert.Equal(new[] { 7.0, 9.5, 12.0 }, noRest.Take(3).Select(h => h.StartTime));

            // With OneHour and the default step there are eight entries. The fourth is the rest,
            // ending at 14.0, and the fifth starts right at 14.0.
            EducatorHours[] oneHour = EduWorkTimeManagment.GetHours(7, EducatorWorkTimeRestTypes.OneHour);
            Assert.Equal(8, oneHour.Length);
            Assert.Equal(HourTypes.Rest, oneHour[3].HourType);
            Assert.Equal(14.0, oneHour[3].FinishTime);
            Assert.Equal(14.0, oneHour[4].StartTime);

            // With TwoHour and a 0.5 step the rest is again the fourth entry and ends at 16.0. The
            // next slot starts with no gap at 16.0, and the one after it starts 2.5 hours later at
            // 18.5.
            EducatorHours[] twoHour = EduWorkTimeManagment.GetHours(7, EducatorWorkTimeRestTypes.TwoHour, 0.5);
            Assert.Equal(16.0, twoHour[3].FinishTime);
            Assert.Equal(16.0, twoHour[4].StartTime);
            Assert.Equal(18.5, twoHour[5].StartTime);
        }
    }

    public class TimeSheetTests
    {
        public TimeSheetTests()
        {
            TestEnvironment.Desktop();
        }

        /// <summary>
        /// Builds a timesheet for student 5 with educator 7 on 14030324 from 800 to 930. Only the
        /// ID, site ID and transaction code vary, and the code defaults to an active session, so
        /// every call describes the same time slot.
        /// </summary>
        private static TimeSheetEntity Session(int nID, int nSiteID, short nTransact = TimeSheetManagment.TS_SESSION_ACTIVE)
        {
            return new TimeSheetEntity { ID = nID, StudentID = 5, EducatorID = 7, Date = 14030324, StartTime = 800, EndTime = 930, TransactID = nTransact, StudentName = "Sara", Active = true, SiteID = nSiteID };
        }

        [Fact]
        public void DrivingSessionTimesheets()
        {
            // AddTimeSheet returns a separate AID key, while the supplied ID 10 remains the key
            // for GetTimeSheet.
            int nAID = TimeSheetManagment.AddTimeSheet(Session(10, 3));
            Assert.True(nAID > 0);
            // A second active sheet for the same slot under another ID is refused with -2.
            Assert.Equal(-2, TimeSheetManagment.AddTimeSheet(Session(11, 3)));

            TimeSheetEntity loaded = TimeSheetManagment.GetTimeSheet(10);
            Assert.Equal(nAID, loaded.AID);
            Assert.Equal("Sara", loaded.StudentName);
            Assert.Equal(TimeSheetManagment.TS_SESSION_ACTIVE, loaded.TransactID);

            loaded.Delay = 15;
            Assert.True(TimeSheetManagment.EditTimeSheet(loaded));
            Assert.Equal(15, TimeSheetManagment.GetTimeSheet(10).Delay);

            // After sheet 10 is deactivated, the count for site 3 drops from 1 to 0, so inactive
            // sheets are not counted.
            Assert.Equal(1, TimeSheetManagment.SessionCountBySiteID(3));
            Assert.True(TimeSheetManagment.ActivateTimeSheet(10, false));
            Assert.Equal(0, TimeSheetManagment.SessionCountBySiteID(3));

            // A temporary sheet for the same slot is accepted while sheet 10 is inactive. For
            // educator 7 at 14030324 and 800, the count is 2 with the flag false and 1 with it
            // true, and the next day gives 0.
            Assert.True(TimeSheetManagment.AddTimeSheet(Session(12, 4, TimeSheetManagment.TS_SESSION_TEMP)) > 0);
            Assert.Equal(2, TimeSheetManagment.SessionCountByDateTime(7, 14030324, 800, false));
            Assert.Equal(1, TimeSheetManagment.SessionCountByDateTime(7, 14030324, 800, true));
            Assert.Equal(0, TimeSheetManagment.SessionCountByDateTime(7, 14030325, 800, false));

            // SetSiteID and SessionIDBySiteID take and return the AID, not the ID. Once sheet 10
            // is removed, the site lookup gives 0.
            Assert.True(TimeSheetManagment.SetSiteID(nAID, 9));
            Assert.Equal(nAID, TimeSheetManagment.SessionIDBySiteID(9));

            Assert.True(TimeSheetManagment.RemoveTimeSheet(10));
            Assert.Equal(0, TimeSheetManagment.GetTimeSheet(10).ID);
            Assert.Equal(0, TimeSheetManagment.SessionIDBySiteID(9));

            TimeSheetEntity later = Session(13, 5), earlier = Session(14, 6);
            later.Date = 14030325;
            earlier.Date = 14030320;
            TimeSheetManagment.AddTimeSheet(later);
            TimeSheetManagment.AddTimeSheet(earlier);
            // Of the sheets left, 12 and 13 are dated on or after 14030324 and sheet 14 is
            // earlier. The plain call and the flagged call each reset one sheet. Afterwards both
            // later sheets carry site ID -1, while the earlier sheet keeps site 6.
            Assert.Equal(1, TimeSheetManagment.ResetSiteID(new PersianDateTime(14030324, 0)));
            Assert.Equal(1, TimeSheetManagment.ResetSiteID(new PersianDateTime(14030324, 0), true));
            Assert.Equal(2, TimeSheetManagment.SessionCountBySiteID(-1));
            Assert.Equal(1, TimeSheetManagment.SessionCountBySiteID(6));
        }

        [Fact]
        public void ReceiptSerial()
        {
            // The serial is kept in the Setting table, so a setting row is added first to give the
            // UPDATE a row to change.
            SettingManagment.AddSetting(new SettingEntity { Name = "Receipt" });
            DataBaseEx.ExecuteNonQuery("UPDATE Setting SET ReceiptSerial = 1200", Samaneh.AppParameters.ConnectionString);
            Assert.Equal(1200, TimeSheetManagment.GetLastCoponSN());
            // IncreaseCoponSN returns 1 and raises the stored serial by one, from 1200 to 1201.
            Assert.Equal(1, TimeSheetManagment.IncreaseCoponSN());
            Assert.Equal(1201, TimeSheetManagment.GetLastCoponSN());
        }
    }
}

/*
 * Exercises the site-database management classes end to end. Each test adds rows through a
 * manager, reads them back, edits them, toggles Active and removes them, checking the returned
 * IDs, counts and flags at every step. Dates travel as PersianDateTime values whose compact form
 * is yyyymmdd.hhmmss, so date 14030324 at time 93000 reads back as 14030324.093. A few checks read
 * or write tables with plain SQL through DataBaseEx to see what is actually stored. The assembly
 * disables parallel runs, since every test rewrites the shared registry values that point the
 * library at its database.
 */
using System;
using System.Data;
using System.Linq;
using Bradaren;
using Bradaren.LMS;
using Bradaren.Ranandegi.Entities;
using Xunit;

namespace Bradaren.Tests
{
    public class SiteTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from an empty site
        /// database whose location is written to the registry before any manager call.
        /// </summary>
        public SiteTests()
        {
            TestEnvironment.Site();
        }

        /// <summary>
        /// Adds an active session titled S and returns its ID; the finish is the start plus 0.02 in
        /// compact form, two hours later, so 14030324.093015 finishes at 14030324.113015.
        /// </summary>
        private static int NewSession(int nCourseID, double dStart)
        {
            return SessionManagment.AddSession(new SessionEntity { CourseID = nCourseID, Title = "S", StartDateTime = PersianDateTime.FromCompactFormat(dStart), FinishDateTime = PersianDateTime.FromCompactFormat(dStart + 0.02), Active = true });
        }

        [Fact]
        public void Courses()
        {
            CourseEntity course = new CourseEntity { ClientID = 31, Title = "Theory", Active = true, MaxStudents = 20, ExamDateTime = new PersianDateTime(14030401, 93000) };
            int nID = CourseManagment.AddCourse(course);
            Assert.True(nID > 0);

            CourseManagment manager = new CourseManagment();
            // SetCourseByClientID returns whether client 31 has a course and loads it into the
            // instance, which GetCourse then returns.
            Assert.True(manager.SetCourseByClientID(31));
            Assert.Equal("Theory", manager.GetCourse().Title);
            // Time 93000 is 09:30:00, so ToCompact yields 14030401.093; six decimal places cover
            // the seconds.
            Assert.Equal(14030401.093, manager.GetCourse().ExamDateTime.ToCompact(), 6);
            Assert.Equal(nID, manager.GetCourseIDByClientID(31));
            Assert.Equal(1, manager.GetCourseCountByClientID(31));
            // A client with no course, here 0, gives -1 rather than 0.
            Assert.Equal(-1, manager.GetCourseCountByClientID(0));

            course = CourseManagment.GetCourse(nID);
            course.MaxStudents = 25;
            Assert.True(CourseManagment.EditCourse(course));
            // ActivateCourse is a separate update, and the reload below shows it keeps the
            // MaxStudents value saved by EditCourse.
            Assert.True(CourseManagment.ActivateCourse(nID, false));
            course = CourseManagment.GetCourse(nID);
            Assert.Equal(25, course.MaxStudents);
            Assert.False(course.Active);

            CourseStudentManagment.AddCourseStudent(new CourseStudentEntity { CourseID = nID, StudentID = 8 });
            Assert.Equal(1, CourseManagment.GetStudentCoursesCount(8));
            Assert.Equal(nID, CourseManagment.GetStudentCourses(8).ID);
            // A student without an enrolment gets an entity whose ID is 0, not null.
            Assert.Equal(0, CourseManagment.GetStudentCourses(9).ID);

            // Sessions are added out of date order, so the first, last and list queries must sort
            // by start time: 14030405.1 (10:00) comes first and 14030410.08 (08:00) last.
            NewSession(nID, 14030410.08);
            NewSession(nID, 14030405.1);
            Assert.Equal(14030405.1, CourseManagment.GetCourseFirstSessionDateTime(nID).ToCompact(), 6);
            Assert.Equal(14030410.08, CourseManagment.GetCourseLastSessionDateTime(nID).ToCompact(), 6);
            Assert.Equal(new[] { 14030405, 14030410 }, CourseManagment.GetCourseSeesion(nID).Select(s => s.StartDateTime.Date));

            Assert.True(CourseManagment.SetCourseStartDateTime(nID, new PersianDateTime(14030405, 0)));
            Assert.True(CourseManagment.SetCourseFinishDateTime(nID, new PersianDateTime(14030410, 0)));
            Assert.Equal(14030410, CourseManagment.GetCourse(nID).FinishDateTime.Date);

            // A removed course still loads, as an empty entity with ID 0; the same check closes
            // most tests below.
            Assert.True(CourseManagment.RemoveCourse(nID));
            Assert.Equal(0, CourseManagment.GetCourse(nID).ID);
        }

        [Fact]
        public void CourseEnrolment()
        {
            // Two enrolments for student 8: course 4 registered on 14030101 and course 5 on
            // 14030201.
            int nID = CourseStudentManagment.AddCourseStudent(new CourseStudentEntity { ClientID = 2, CourseID = 4, StudentID = 8, RegisterDateTime = new PersianDateTime(14030101, 0) });
            CourseStudentManagment.AddCourseStudent(new CourseStudentEntity { CourseID = 5, StudentID = 8, RegisterDateTime = new PersianDateTime(14030201, 0) });

            CourseStudentEntity enrolment = CourseStudentManagment.GetCourseStudent(nID);
            Assert.Equal(4, enrolment.CourseID);
            Assert.Equal(14030101, enrolment.RegisterDateTime.Date);
            enrolment.RegisterTypeID = 3;
            Assert.True(CourseStudentManagment.EditCourseStudent(enrolment));
            // SetConfirmed is a separate update, and the reload shows it keeps the RegisterTypeID
            // saved by EditCourseStudent.
            Assert.True(CourseStudentManagment.SetConfirmed(nID, true));
            enrolment = CourseStudentManagment.GetCourseStudent(nID);
            Assert.Equal(3, enrolment.RegisterTypeID);
            Assert.True(enrolment.Confirmed);

            // With two enrolments the lookup returns course 5, the later registration and also the
            // one added last.
            Assert.Equal(5, CourseStudentManagment.GetStudentCourseID(8));
            Assert.Equal(5, CourseStudentManagment.GetStudentCourse(8).CourseID);
            // Unlike GetStudentCourses, this lookup returns null for a student with no enrolment.
            Assert.Null(CourseStudentManagment.GetStudentCourse(9));

            // RemoveStudentCourses deletes by student and course, leaving course 4 as the only
            // enrolment; once that is removed by ID the course ID falls to 0.
            Assert.True(CourseStudentManagment.RemoveStudentCourses(8, 5));
            Assert.Equal(4, CourseStudentManagment.GetStudentCourseID(8));
            Assert.True(CourseStudentManagment.RemoveCourseStudent(nID));
            Assert.Equal(0, CourseStudentManagment.GetStudentCourseID(8));
        }

        [Fact]
        public void LmsSessions()
        {
            // A session for course 3 starting 14030324 at 09:30:15.
            int nID = NewSession(3, 14030324.093015);
            SessionEntity session = SessionManagment.GetSession(nID);
            Assert.Equal(14030324.093015, session.StartDateTime.ToCompact(), 6);
            // Reads the stored column directly: the finish is held as the compact double
            // 14030324.113015, two hours after the start.
            Assert.Equal(14030324.113015, Convert.ToDouble(DataBaseEx.ExecuteScalar("SELECT FinishDateTime FROM Session", LMS.AppParameters.SiteConnectionString)), 6);

            session.Title = "Signs";
            Assert.True(SessionManagment.EditSession(session));
            Assert.True(SessionManagment.ActivateSession(nID, false));
            session = SessionManagment.GetSession(nID);
            Assert.Equal("Signs", session.Title);
            Assert.False(session.Active);

            // Student rows are written with plain SQL so that SessionStudentsCount can be checked
            // against a known count of two.
            DataBaseEx.ExecuteNonQuery("INSERT INTO SessionStudents (SessionID, StudentID) VALUES (" + nID + ", 1), (" + nID + ", 2)", LMS.AppParameters.SiteConnectionString);
            Assert.Equal(2, SessionManagment.SessionStudentsCount(nID));

            // Removal by course ID takes this course's only session with it.
            Assert.True(SessionManagment.RemoveCourseSessions(3));
            Assert.Equal(0, SessionManagment.GetSession(nID).ID);
        }

        [Fact]
        public void SessionTimesheets()
        {
            // The teacher's ClientID 7 and the user's ClientID 5 match EducatorID and StudentID in
            // the sheets below, and the loaded sheet carries the names Reza and Sara.
            TeacherManagment.AddTeacher(new TeacherEntity { ClientID = 7, Name = "Reza" });
            UserManagment.AddUser(new UserEntity { ClientID = 5, Name = "Sara" });
            int nToday = PersianDateTime.Now.Date;
            // Yesterday and tomorrow come from the system clock and are converted, so the dates
            // follow the Persian calendar around today, month and year ends included.
            int nYesterday = new PersianDateTime(DateTime.Now.AddDays(-1)).Date;
            int nTomorrow = new PersianDateTime(DateTime.Now.AddDays(1)).Date;
            // Every sheet shares educator 7, student 5, status 1002 and price 100, and differs
            // only in date and in times given as HHMM integers.
            Func<int, int, int, int> add = (nDate, nStart, nFinish) => SessionTimeSheetManagment.AddSessionTimeSheet(new SessionTimeSheetEntity
            { EducatorID = 7, StudentID = 5, Date = new PersianDateTime(nDate, 0), StartTime = nStart, FinishTime = nFinish, StatusID = 1002, SessionPrice = 100, Active = true });

            // Three sheets: yesterday 08:00–09:30, tomorrow 23:58–23:59 and yesterday 00:01–00:02.
            int nID = add(nYesterday, 800, 930);
            int nLate = add(nTomorrow, 2358, 2359);
            add(nYesterday, 1, 2);

            SessionTimeSheetEntity sheet = SessionTimeSheetManagment.GetSessionTimeSheet(nID);
            Assert.Equal("Reza", sheet.EducatorName);
            Assert.Equal("Sara", sheet.StudentName);
            Assert.Equal(nYesterday, sheet.Date.Date);
            // CreateDateTime is filled on insert with the current date.
            Assert.Equal(nToday, sheet.CreateDateTime.Date);

            // Only two of the three sheets count as unscored; scoring nID brings the count to one.
            Assert.Equal(2, SessionTimeSheetManagment.UnScoredCount(5));
            // Setting the score flag also stamps ScoreDateTime with today's date.
            Assert.True(SessionTimeSheetManagment.SetScoreFalg(nID, true));
            sheet = SessionTimeSheetManagment.GetSessionTimeSheet(nID);
            Assert.True(sheet.HasScore);
            Assert.Equal(nToday, sheet.ScoreDateTime.Date);
            Assert.Equal(1, SessionTimeSheetManagment.UnScoredCount(5));

            sheet.Delay = 10;
            Assert.True(SessionTimeSheetManagment.EditSessionTimeSheet(sheet));
            Assert.Equal(10, SessionTimeSheetManagment.GetSessionTimeSheet(nID).Delay);
            // The third argument of SetClientID ends up in StatusID, which is what the reload
            // checks.
            Assert.True(SessionTimeSheetManagment.SetClientID(nID, 44, 861));
            Assert.Equal(861, SessionTimeSheetManagment.GetSessionTimeSheet(nID).StatusID);

            // Matches educator 7, tomorrow's date and start time 2358, which only the late sheet
            // has.
            Assert.Equal(1, SessionTimeSheetManagment.SessionCountByDateTime(7, nTomorrow, 2358));
            Assert.Equal(3, SessionTimeSheetManagment.StudentSessionsCount(5));
            // The condition is raw SQL used as a filter; the two sheets dated yesterday match.
            Assert.Equal(2, SessionTimeSheetManagment.StudentSessionsCountByConsitions(5, "Date = " + nYesterday));
            // The total is 200 although all three sheets cost 100, so one of them is left out of
            // the sum.
            Assert.Equal(200, SessionTimeSheetManagment.GetStudentSessionsPrice(5));
            Assert.Equal("رزرو", SessionTimeSheetManagment.GetSessionTypeTitle(861));
            // An unknown type gives an empty string, not null.
            Assert.Equal("", SessionTimeSheetManagment.GetSessionTypeTitle(5));

            // Filter, order and a row limit of 2: with StartTime descending the rows are 2358 then
            // 800, and the sheet starting at 1 drops out. Values come back boxed as long, hence
            // the L suffixes.
            DataTable dt = SessionTimeSheetManagment.GetTable("StudentID = 5", "StartTime DESC", 2);
            Assert.Equal(new object[] { 2358L, 800L }, new[] { dt.Rows[0]["StartTime"], dt.Rows[1]["StartTime"] });

            // Deactivating the late sheet drops the student's count to two, so
            // StudentSessionsCount skips inactive rows.
            Assert.True(SessionTimeSheetManagment.ActivateSessionTimeSheet(nLate, false));
            Assert.Equal(2, SessionTimeSheetManagment.StudentSessionsCount(5));
            Assert.True(SessionTimeSheetManagment.RemoveSessionByDateTime(7, nTomorrow, 2358));
            // Unlike StudentSessionsCountByConsitions, RemoveSessions expects the WHERE keyword in
            // its argument.
            Assert.True(SessionTimeSheetManagment.RemoveSessions("WHERE StartTime = 1"));
            Assert.True(SessionTimeSheetManagment.RemoveSessionTimeSheet(nID));
            // The three removals empty the table.
            Assert.Equal(0, SessionTimeSheetManagment.GetTable().Rows.Count);
        }

        [Fact]
        public void SiteSettings()
        {
            int nID = SiteSettingsManagment.AddSiteSettings(new SiteSettingsEntity { Title = "holiday", PersianTitle = "تعطیل", ValueType = SiteSettingsManagment.SiteSettingValueTypes.Int, iValue = 5 });
            SiteSettingsEntity setting = SiteSettingsManagment.GetSiteSettings(nID);
            // Titles are stored in upper case, and the lookups below find the setting whatever the
            // case of the name passed.
            Assert.Equal("HOLIDAY", setting.Title);
            Assert.Equal(5, setting.iValue);
            setting.iValue = 6;
            Assert.True(SiteSettingsManagment.EditSiteSettings(setting));
            Assert.Equal(nID, new SiteSettingsManagment("Holiday").Settings.ID);
            // With a default the result takes the default's type; without one, as on the next
            // line, it is compared as a boxed value.
            Assert.Equal(6, SiteSettingsManagment.GetValue("holiday", 0));
            Assert.Equal(6, SiteSettingsManagment.GetValue("HOLIDAY"));
            // Renaming through EditSiteSettings keeps the ID, and the new title, spaces and digit
            // included, finds the same row.
            setting.Title = "Term start 2";
            Assert.True(SiteSettingsManagment.EditSiteSettings(setting));
            Assert.Equal(nID, new SiteSettingsManagment("Term start 2").Settings.ID);
            Assert.True(SiteSettingsManagment.ActivateSiteSettings(nID, true));
            Assert.True(SiteSettingsManagment.RemoveSiteSettings(nID));
            // A missing setting gives null from the GetValue that takes no default.
            Assert.Null(SiteSettingsManagment.GetValue("Term start 2"));

            // SetValue inserts when the name is new and updates otherwise: two calls on credit
            // leave one row holding 1500.
            Assert.True(SiteSettingsManagment.SetValue("credit", 1000));
            Assert.True(SiteSettingsManagment.SetValue("credit", 1500));
            Assert.Equal(1500, SiteSettingsManagment.GetValue("credit", 0));
            // The count is 1 because the holiday row was removed above.
            Assert.Equal(1, Convert.ToInt32(DataBaseEx.ExecuteScalar("SELECT COUNT(*) FROM SiteSettings", LMS.AppParameters.SiteConnectionString)));
            // A char is not a supported value type, so SetValue returns false; AddValue reports
            // the same case as -2.
            Assert.False(SiteSettingsManagment.SetValue("bad", 'c'));
            // The insert-or-update also works for a name in Persian script, bringing the table to
            // two rows.
            Assert.True(SiteSettingsManagment.SetValue("تعطیلی", 1));
            Assert.True(SiteSettingsManagment.SetValue("تعطیلی", 2));
            Assert.Equal(2, SiteSettingsManagment.GetValue("تعطیلی", 0));
            Assert.Equal(2, Convert.ToInt32(DataBaseEx.ExecuteScalar("SELECT COUNT(*) FROM SiteSettings", LMS.AppParameters.SiteConnectionString)));

            // AddValue stores double, bool, PersianDateTime and string values and returns a
            // positive ID for each.
            Assert.True(SiteSettingsManagment.AddValue("ratio", 2.5) > 0);
            Assert.True(SiteSettingsManagment.AddValue("open", true) > 0);
            Assert.True(SiteSettingsManagment.AddValue("start", new PersianDateTime(14030101, 80000)) > 0);
            Assert.True(SiteSettingsManagment.AddValue("name", "Bradaren") > 0);
            Assert.Equal(-2, SiteSettingsManagment.AddValue("bad", 'c'));
            // The same stored 2.5 reads back as float or double depending on the default's type.
            Assert.Equal(2.5f, SiteSettingsManagment.GetValue("ratio", 0f));
            Assert.Equal(2.5, SiteSettingsManagment.GetValue("ratio", 0.0));
            Assert.Equal(2.5, SiteSettingsManagment.GetValue("ratio"));
            Assert.True(SiteSettingsManagment.GetValue("open", false));
            // PersianDateTime is read through the generic form with a null default; time 80000 is
            // 08:00:00, compact 14030101.08.
            Assert.Equal(14030101.08, SiteSettingsManagment.GetValue<PersianDateTime>("start", null).ToCompact(), 6);
            Assert.Equal("Bradaren", SiteSettingsManagment.GetValue("name", ""));
        }

        [Fact]
        public void LmsUsers()
        {
            int nID = UserManagment.AddUser(new UserEntity { UN = "sara", PW = "pw", Name = "Sara", Group = 2, ClientID = 5, BirthDate = new PersianDateTime(13700101, 0), Active = true });
            UserManagment manager = new UserManagment();
            // SetUserByClientID returns whether a user exists for the client and loads it for
            // GetUser; client 6 has none yet.
            Assert.True(manager.SetUserByClientID(5));
            UserEntity user = manager.GetUser();
            Assert.Equal("sara", user.UN);
            Assert.Equal(2, user.Group);
            Assert.Equal(13700101, user.BirthDate.Date);
            Assert.False(new UserManagment().SetUserByClientID(6));

            user.City = "Tehran";
            Assert.True(UserManagment.EditUser(user));
            // Each setter updates one column; the single reload after them checks all four, plus
            // the City edit.
            Assert.True(UserManagment.SetClientID(nID, 6));
            Assert.True(UserManagment.SetNewPassword(nID, "new"));
            Assert.True(UserManagment.SetAllowPractical(nID, true));
            Assert.True(UserManagment.ActivateUser(nID, false));
            user = UserManagment.GetUser(nID);
            Assert.Equal("Tehran", user.City);
            Assert.Equal(6, user.ClientID);
            // The password reads back as the plain text that was set.
            Assert.Equal("new", user.PW);
            Assert.False(user.Active);
            Assert.True(UserManagment.GetAllowPractical(nID));

            Assert.True(UserManagment.RemoveUser(nID));
            Assert.Equal(0, UserManagment.GetUser(nID).ID);
        }

        [Fact]
        public void Teachers()
        {
            int nID = TeacherManagment.AddTeacher(new TeacherEntity { ClientID = 7, Name = "Reza", Username = "علی", Password = "pass1", Resume = "r1", PicFileName = "a.jpg" });
            // The stored Password column differs from the plain text while GetTeacher returns
            // pass1, so the value is transformed on write and reversed on read.
            Assert.NotEqual("pass1", DataBaseEx.ExecuteScalar("SELECT Password FROM Teacher", LMS.AppParameters.SiteConnectionString));
            TeacherEntity teacher = TeacherManagment.GetTeacher(nID);
            Assert.Equal("pass1", teacher.Password);
            Assert.Equal(nID, TeacherManagment.GetTeacherIDByClientID(7));

            teacher.Family = "Amini";
            teacher.Password = "pass2";
            teacher.PicFileName = "b.jpg";
            teacher.Resume = "r2";
            // With only the middle flag true, Family and PicFileName are saved while Password and
            // Resume keep their stored values pass1 and r1.
            Assert.True(TeacherManagment.EditTeacher(teacher, false, true, false));
            teacher = TeacherManagment.GetTeacher(nID);
            Assert.Equal("Amini", teacher.Family);
            Assert.Equal("b.jpg", teacher.PicFileName);
            Assert.Equal("pass1", teacher.Password);
            Assert.Equal("r1", teacher.Resume);

            // A username already held is invalid unless the ID passed is that of the teacher
            // holding it.
            Assert.False(TeacherManagment.IsValidUsername("علی"));
            Assert.True(TeacherManagment.IsValidUsername("علی", nID));
            Assert.True(TeacherManagment.IsValidUsername("کریم"));
            // UpdateAccount changes username, password and the online flag together, after which
            // the new name counts as taken.
            Assert.True(TeacherManagment.UpdateAccount(nID, "کریم", "pass3", true));
            Assert.False(TeacherManagment.IsValidUsername("کریم"));
            // A resume containing an apostrophe round-trips unchanged.
            Assert.True(TeacherManagment.UpdateResume(nID, "O'Neil"));
            teacher = TeacherManagment.GetTeacher(nID);
            // The username reads back with Arabic kaf and yeh where the input used the Persian
            // letters, and IsValidUsername above treated both spellings as the same name.
            Assert.Equal("كريم", teacher.Username);
            Assert.Equal("pass3", teacher.Password);
            Assert.True(teacher.EnableOnline);
            Assert.Equal("O'Neil", teacher.Resume);
            // The overload without a username changes only the password and the online flag.
            Assert.True(TeacherManagment.UpdateAccount(nID, "pass4", false));
            Assert.False(TeacherManagment.GetTeacher(nID).EnableOnline);

            Assert.True(TeacherManagment.ActivateTeacher(nID, true));
            Assert.True(TeacherManagment.GetTeacher(nID).Active);
            Assert.True(TeacherManagment.RemoveTeacher(nID));
            Assert.Equal(0, TeacherManagment.GetTeacher(nID).ID);
        }

        [Fact]
        public void TeacherMonthlySchedule()
        {
            // StartTime, RestAfter and RestDuration are doubles; the second row, for month 5,
            // leaves them unset.
            int nID = TeacherWorktimeManagment.AddTeacherWorktime(new TeacherWorktimeEntity { TeacherID = 3, Year = 1403, Month = 4, StartTime = 7.5, RestAfter = 0.8, RestDuration = 1 });
            TeacherWorktimeManagment.AddTeacherWorktime(new TeacherWorktimeEntity { TeacherID = 3, Year = 1403, Month = 5 });
            TeacherWorktimeEntity worktime = TeacherWorktimeManagment.GetTeacherWorktime(nID);
            Assert.Equal(7.5, worktime.StartTime);
            worktime.RestDuration = 2;
            Assert.True(TeacherWorktimeManagment.EditTeacherWorktime(worktime));
            Assert.Equal(2, TeacherWorktimeManagment.GetTeacherWorktime(nID).RestDuration);
            Assert.True(TeacherWorktimeManagment.ActivateTeacherWorktime(nID, false));

            // The April row still counts after being deactivated, so WorkTimeCount includes
            // inactive rows.
            Assert.Equal(1, TeacherWorktimeManagment.WorkTimeCount(3, 1403, 4));
            // Removing by teacher, year and month returns false once no row matches.
            Assert.True(TeacherWorktimeManagment.RemoveTeacherWorktime(3, 1403, 5));
            Assert.False(TeacherWorktimeManagment.RemoveTeacherWorktime(3, 1403, 5));
            Assert.True(TeacherWorktimeManagment.RemoveTeacherWorktime(nID));
            Assert.Equal(0, TeacherWorktimeManagment.WorkTimeCount(3, 1403, 4));
        }

        [Fact]
        public void OnlinePayments()
        {
            // IsExistOnSite looks up by client ID and is false before client 12's first payment.
            Assert.False(AccountsManagment.IsExistOnSite(12));
            int nID = AccountsManagment.AddAccount(new AccountsEntity { ClientID = 12, Amount = 500000, BankRefID = "R1", PaymentDateTime = new PersianDateTime(14030324, 0) });
            Assert.True(AccountsManagment.IsExistOnSite(12));

            AccountsEntity account = AccountsManagment.GetAccount(nID);
            Assert.Equal(500000, account.Amount);
            Assert.Equal(14030324, account.PaymentDateTime.Date);
            account.Confirmed = true;
            Assert.True(AccountsManagment.EditAccount(account));
            Assert.True(AccountsManagment.GetAccount(nID).Confirmed);
            Assert.True(AccountsManagment.ActivateAccounts(nID, false));
            Assert.True(AccountsManagment.RemoveAccount(nID));
            Assert.Equal(0, AccountsManagment.GetAccount(nID).ID);
        }

        [Fact]
        public void TeacherSessionScores()
        {
            int nTeacher = TeacherManagment.AddTeacher(new TeacherEntity { Name = "Reza", Gender = true });
            int nUser = UserManagment.AddUser(new UserEntity { UN = "sara", Name = "Sara" });
            // The two sessions differ only in date, 14030324 and 14030420, both 08:00 to 09:30.
            int nSession = SessionTimeSheetManagment.AddSessionTimeSheet(new SessionTimeSheetEntity { Date = new PersianDateTime(14030324, 0), StartTime = 800, FinishTime = 930 });
            int nOther = SessionTimeSheetManagment.AddSessionTimeSheet(new SessionTimeSheetEntity { Date = new PersianDateTime(14030420, 0), StartTime = 800, FinishTime = 930 });

            // Add takes an entity and Insert takes the fields in order; both rows belong to the
            // same teacher and user.
            int nID = TeacherSessionScoreManagment.Add(new TeacherSessionScoreEntity { TeacherID = nTeacher, UserID = nUser, SessionID = nSession, OverallScore = 4, AbilityScore = 5 });
            TeacherSessionScoreManagment.Insert(nTeacher, nUser, nOther, 2, 3, 0, 0, 0, 0, "ok");
            Assert.Equal(2, TeacherSessionScoreManagment.Count);

            TeacherSessionScoreEntity score = TeacherSessionScoreManagment.GetTeacherSessionScore(nID);
            Assert.Equal(5, score.AbilityScore);
            score.OverallScore = 5;
            Assert.True(TeacherSessionScoreManagment.Edit(score));
            Assert.True(TeacherSessionScoreManagment.Enabling(nID, false));
            // Enabling writes the Enabled column of TeacherSessionScoreT, read back here with
            // plain SQL.
            Assert.False(Convert.ToBoolean(DataBaseEx.ExecuteScalar("SELECT Enabled FROM TeacherSessionScoreT WHERE ID = " + nID, LMS.AppParameters.SiteConnectionString)));

            // GetEntities joins each score with its user, teacher and session: ordered by
            // SessionDate, the 14030324 session comes first, and its times 800 and 930 become
            // 14030324.08 and 14030324.093.
            TeacherSessionScoreEntity[] entities = TeacherSessionScoreManagment.GetEntities("TeacherID = " + nTeacher, "SessionDate");
            Assert.Equal(2, entities.Length);
            Assert.Equal("Sara", entities[0].UserName);
            Assert.True(entities[0].TeacherGender);
            Assert.Equal(14030324.08, entities[0].SessionStartDateTime.ToCompact(), 6);
            Assert.Equal(14030324.093, entities[0].SessionFinishDateTime.ToCompact(), 6);
            Assert.Equal(2, TeacherSessionScoreManagment.GetTable().Rows.Count);

            // Overall is the mean of 5 and 2, so 3.5; the disabled row is still counted.
            Assert.Equal(3.5, TeacherSessionScoreManagment.GetTeacherScore(nTeacher).Overall);
            // The range 14030301–14030331 holds only the first session, giving one score of 5.
            TeacherSessionScoreValues june = TeacherSessionScoreManagment.GetTeacherScore(nTeacher, new PersianDateTime(14030301, 0), new PersianDateTime(14030331, 0));
            Assert.Equal(1, june.Count);
            Assert.Equal(5, june.Overall);
            // Default PersianDateTime bounds apply no date limit, so both scores count.
            Assert.Equal(2, TeacherSessionScoreManagment.GetTeacherScore(nTeacher, new PersianDateTime(), new PersianDateTime()).Count);
            // A teacher with no scores gets null rather than zeroed values.
            Assert.Null(TeacherSessionScoreManagment.GetTeacherScore(nTeacher + 1));

            Assert.Equal("ok", TeacherSessionScoreManagment.GetScoreBySession(nOther).Descriptions);
            // RemoveAll deletes by session ID, after which that session has no score.
            Assert.True(TeacherSessionScoreManagment.RemoveAll(nOther));
            Assert.Null(TeacherSessionScoreManagment.GetScoreBySession(nOther));
            Assert.True(TeacherSessionScoreManagment.Remove(nID));
            Assert.Equal(0, TeacherSessionScoreManagment.Count);
        }
    }
}

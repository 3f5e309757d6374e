/*
 * Holds plain data records for timesheet sessions and contains no logic. Both classes set their
 * PersianDateTime fields, and SessionTimeSheetEntity also sets its string fields to "", so those
 * fields are never null after construction; numeric and boolean fields keep their language
 * defaults.
 */
using System;
using System.Data.OleDb;

namespace Bradaren.LMS
{
    public class TimesheetSession
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TimesheetSession()
        {
            // Only Date is set; the DateTime fields start as DateTime.MinValue and the numbers as
            // 0.
            Date = new PersianDateTime();
        }
        public int SessionID;
        public int StudentID;
        public int TeacherID;
        public PersianDateTime Date;
        /// <summary>
        /// Stored here as DateTime, while SessionTimeSheetEntity stores StartTime and FinishTime as
        /// int.
        /// </summary>
        public DateTime StartTime;
        public DateTime FinishTime;
        public bool Confirmed;
        public int StatusID;
    }
    public class SessionTimeSheetEntity
    {
        #region Constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SessionTimeSheetEntity()
        {
            // Dates and text fields are set here so that code reading a new entity finds values
            // instead of null references.
            this.Date = new PersianDateTime();
            this.Description = "";
            this.CreateDateTime = new PersianDateTime();
            this.ScoreDateTime = new PersianDateTime();
            this.EducatorName = "";
            this.EducatorFamily = "";
            this.StudentName = "";
            this.StudentFamily = "";
        }
        #endregion
        #region Properties

        public int ID;
        public int ClientID;
        public int EducatorID;
        public int StudentID;
        /// <summary>
        /// Kept as int, not DateTime, unlike TimesheetSession.
        /// </summary>
        public int StartTime;
        public int FinishTime;
        public int StatusID;
        public PersianDateTime Date;
        public int Delay;
        public string Description;
        public bool Active;
        public bool AddFromClient;
        public PersianDateTime CreateDateTime;
        public int SessionPrice;
        public bool HasScore;
        public PersianDateTime ScoreDateTime;
        public int EducatorLMSID;
        public int StudentLMSID;
        public string EducatorName;
        public string EducatorFamily;
        public string StudentName;
        public string StudentFamily;
        #endregion
    }
}

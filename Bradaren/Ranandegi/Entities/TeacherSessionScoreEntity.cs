using System;

namespace Bradaren.Ranandegi.Entities
{
    /// <summary>
    /// Holds one student's scores for one driving session with a teacher, plus joined user, teacher
    /// and session details for display.
    /// </summary>
    public class TeacherSessionScoreEntity
    {
        /// <summary>
        /// پديده امتياز راننده به ازاي هر جلسه
        /// </summary>

        // فراجواني‌ها 
        public int ID;
        public int UserID;
        public int TeacherID;
        public int SessionID;
        public PersianDateTime DateTime;
        public String IP;
        public int OverallScore;     // ارزيابي کيفي کل راننده
        public int AbilityScore;     // franande_sessionscore (Q1) ارزيابي توان راننده
        public int BehaviorScore;     // franande_sessionscore (Q2) ارزيابي رفتاري راننده
        public int PunctualityScore; // ارزيابي وقت شناسي
        public int VehicleScore;     // arzyabi_vaziat_vasaile_naghlieh
        public int MiscWorksScore;
        public String Descriptions;
        public String UserName;
        public String UserFamily;
        public String UserUN;
        public String TeacherName;
        public String TeacherFamily;
        public String TeacherPicFileName;
        public bool TeacherGender;
        public PersianDateTime SessionStartDateTime;
        public PersianDateTime SessionFinishDateTime;

        /// <summary>
        /// سازنده فراخواني مدير
        /// </summary>
        public TeacherSessionScoreEntity()
        {
            // فراخواني متدها
            DateTime = new PersianDateTime();
            IP = "";
            Descriptions = "";
            UserName = "";
            UserFamily = "";
            UserUN = "";
            TeacherName = "";
            TeacherFamily = "";
            TeacherPicFileName = "";
            SessionStartDateTime = new PersianDateTime();
            SessionFinishDateTime = new PersianDateTime();
        }
    }
}

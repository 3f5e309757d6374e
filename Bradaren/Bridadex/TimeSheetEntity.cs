/*
 * A plain data holder for one time-sheet record, with public fields and no logic.
 */
namespace Bradaren.Bridadex
{
    public class TimeSheetEntity
    {
        public int ID;
        public int StudentID;
        public int EducatorID;
        public int UserID;
        public int Date;
        public short TransactID;
        public short StartTime;
        public short EndTime;
        public string Description;
        public string StudentName;
        public bool Active;
        public int Delay;
        public int AID;
        public int SiteID;

        /// <summary>
        /// Only the two strings get starting values, so they begin empty rather than null.
        /// </summary>
        public TimeSheetEntity()
        {
            Description = "";
            StudentName = "";
        }
    }
}

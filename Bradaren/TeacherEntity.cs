/*
 * Holds one teacher record as plain public fields, with no loading or saving logic of its own.
 */
using System.Data.OleDb;
using Bradaren.LMS;
using System.Runtime.CompilerServices;

namespace Bradaren
{
    public class TeacherEntity
    {
        public int ID;
        public bool Active;
        public int ClientID;
        public int TypeID;
        public string Title;
        public string Name;
        public string Family;
        public string ThumbPicFileName;
        public string PicFileName;
        public PersianDateTime Birthdate;
        public bool Gender;
        public string Resume;
        public PersianDateTime EmployeeDate;
        public bool AllowFemale;
        public string Cellphone;
        public string Tel;
        public string Username;
        public string Password;
        public string NationalID;
        public bool EnableOnline;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TeacherEntity()
	    {
            // Every string starts empty and both dates start as new PersianDateTime instances. ID,
            // ClientID, TypeID and the bool flags keep 0 and false.
            this.Title = "";
            this.Name = "";
            this.Family = "";
            this.ThumbPicFileName = "";
            this.PicFileName = "";
            this.Birthdate = new PersianDateTime();
            this.Resume = "";
            this.EmployeeDate = new PersianDateTime();
            this.Cellphone = "";
            this.Tel = "";
            this.Username = "";
            this.Password = "";
            this.NationalID = "";
        }
    }
}

/*
 * Holds one student's contact and account data in public fields: debit and credit totals, identity
 * numbers, phones, address, city and dates. The constructor sets every field, so numbers start at
 * zero, strings start empty rather than null, and Sex starts true.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace Bradaren.Bridadex {
    public class StudentContactItem {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StudentContactItem() {
            ProtectionRuntime.Initialize();
            ID = 0;
            Debit = 0;
            Credit = 0;
            Name = "";
            Family = "";
            NationalID = "";
            IdentityNum = "";
            FatherName = "";
            CellPhone = "";
            Tel = "";
            Address = "";
            City = "";
            // Dates are stored as plain integers, and zero is the starting value before any date
            // is set.
            BirthDate = 0;
            RegisterDate = 0;
            // Sex has no neutral value, so a new item holds true until it is set.
            Sex = true;
        }
        public int ID;
        public int Debit;
        public int Credit;
        public string Name;
        public string Family;
        public string NationalID;//		کد ملی
        public string IdentityNum;//		شماره شناسنامه
        public string FatherName;//		نام پدر
        public string CellPhone;//		موبایل
        public string Tel;//		تلفن
        public string Address;//		آدرس
        public string City;//		شهر
        public int BirthDate;//		تاریخ تولد
        public int RegisterDate;
        public bool Sex;//		جنسیت
    }
}

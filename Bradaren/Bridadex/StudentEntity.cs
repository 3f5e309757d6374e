/*
 * Holds one student's record as public fields (identity, contact, birth, schooling, fees,
 * acceptance stages and retry counts), with no logic beyond a constructor that gives the string
 * fields a starting value.
 */
namespace Bradaren.Bridadex
{
    public class StudentEntity
    {
        public int ID;
        public string Name;
        public string Family;
        public string Tel;
        public string CellPhone;
        public string NeccTel;
        public string Address;

        public string IdentyNum;
        public string IDExpCity;
        public string BirthCity;
        /// <summary>
        /// Like RegDate, RahgoshaDate, AgreeDate and the Acpt*Date fields, this date is a plain int
        /// rather than a date type, so nothing here checks its format.
        /// </summary>
        public int BirthDate;
        public string EduDegree;

        public string FatherName;
        /// <summary>
        /// Sex is a bool, so it has only two values; this class does not fix which value means
        /// what.
        /// </summary>
        public bool Sex;
        public bool Active;

        public string RestAdd;
        public int RegDate;
        public int Debit;
        public int Credit;
        public int AmountFee;

        public string NationalID;
        public string ZipCode;
        public string IndexID;
        public string RahgoshaID;
        public int RahgoshaDate;
        public string AgreeID;
        public int AgreeDate;
        public string URL;
        public string eMail;

        public bool Married;
        public int TheoryFee;
        public string PhotoFilePath;

        public int ClassID;   // کلاس ثبت نامی
        public byte MilitaryStatus;

        // افزوده های 1399/09/10
        public bool AcptTheory;
        /// <summary>
        /// Each Acpt* flag has a matching *Date int, and since they are separate fields nothing
        /// here keeps a flag and its date in step.
        /// </summary>
        public int AcptTheoryDate;

        public bool TSAllow;

        // افزوده های 1399/10/24 - نسخه 1.01.500
        public bool AcptEdu;
        public int AcptEduDate;
        public bool AcptHeadEdu; // پذیرش مدارج تکنسینی
        public int AcptHeadEduDate; // تاریخ پذیرش مدارج تکنسینی
        public bool AcptFinal; // پذیرش مدارج نهایی
        public int AcptFinalDate; // تاریخ پذیرش مدارج نهایی
        public string Description;
        public int MainEduID; // کلاس اصلی
        public byte ExcRetry; // تعداد آزمون شرکت کرده تمرینی
        public byte TheoRetry; // تعداد آزمون شرکت کرده تئوری
        public bool Dispence; // معافیت دانشجو از دوره تئوری

        #region constructor

        /// <summary>
        /// Every string field is set to "" here, so a new entity has no null strings. Ints, bytes
        /// and bools keep their defaults of 0 or false, so a new student starts with ID 0 and
        /// Active false.
        /// </summary>
        public StudentEntity()
        {
            Name = "";
            Family = "";
            Tel = "";
            CellPhone = "";
            NeccTel = "";
            Address = "";

            IdentyNum = "";
            IDExpCity = "";
            BirthCity = "";
            EduDegree = "";

            FatherName = "";
            RestAdd = "";
            NationalID = "";
            ZipCode = "";
            IndexID = "";
            RahgoshaID = "";
            AgreeID = "";
            URL = "";
            eMail = "";
            PhotoFilePath = "";
            Description = "";
        }
        #endregion

    }
}

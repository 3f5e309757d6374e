namespace Bradaren.LMS
{
    /// <summary>
    /// CourseEntity
    /// </summary>
    public class CourseEntity
    {
        /// <summary>
        /// شماره
        /// </summary>
        public int ID; //شماره
        /// <summary>
        /// فعال
        /// </summary>
        public bool Active; //فعال
        /// <summary>
        /// شماره تنظیمات
        /// </summary>
        public int ClientID; //شماره تنظیمات
        /// <summary>
        /// نوع دوره
        /// </summary>
        public int TypeID; //نوع دوره
        /// <summary>
        /// عنوان دوره
        /// </summary>
        public string Title; //عنوان دوره
        /// <summary>
        /// شماره دوره قبلی
        /// </summary>
        public int PreCourseID; //شماره دوره قبلی
        /// <summary>
        /// زمان برگزاری امتحان
        /// </summary>
        public PersianDateTime ExamDateTime; //زمان برگزاری امتحان
        /// <summary>
        /// توضیحات امتحان
        /// </summary>
        public string ExamDescription; //توضیحات امتحان
        /// <summary>
        /// مدت دوره
        /// </summary>
        public int Duration; //مدت دوره
        /// <summary>
        /// بسته شده
        /// </summary>
        public bool Closed; //بسته شده
        /// <summary>
        /// حداکثر تعداد
        /// </summary>
        public int MaxStudents; //حداکثر تعداد
        /// <summary>
        /// حداقل مبلغ ثبت نام
        /// </summary>
        public int MinRegisterFee; //حداقل مبلغ ثبت نام
        /// <summary>
        /// شماره گروه
        /// </summary>
        public int GroupID; //شماره گروه
        /// <summary>
        /// توضیحات
        /// </summary>
        public string Description; //توضیحات
        /// <summary>
        /// زمان شروع ثبت نام
        /// </summary>
        public PersianDateTime RegsiterStartDateTime; //زمان شروع ثبت نام
        /// <summary>
        /// زمان پایان ثبت نام
        /// </summary>
        public PersianDateTime RegisterFinishDateTime; //زمان پایان ثبت نام
        /// <summary>
        /// زمان ایجاد
        /// </summary>
        public PersianDateTime CreateDateTime; //زمان ایجاد
        /// <summary>
        /// زمان آخرین تغییرات
        /// </summary>
        public PersianDateTime LastModyfiedDateTime; //زمان آخرین تغییرات
        /// <summary>
        /// زمان شروع
        /// </summary>
        public PersianDateTime StartDateTime; //زمان شروع 

        /// <summary>
        /// زمان پایان
        /// </summary>
        public PersianDateTime FinishDateTime;

        /// <summary>
        /// .ctor
        /// </summary>
        public CourseEntity()
        {
            // Strings start empty and dates start as fresh objects, so a new course has no null
            // fields that a save or display would have to check.
            Title = "";
            ExamDateTime = new PersianDateTime();
            ExamDescription = "";
            Description = "";
            // RegsiterStartDateTime is spelled this way in the field name, so code that refers to
            // it must use that same spelling.
            RegsiterStartDateTime = new PersianDateTime();
            RegisterFinishDateTime = new PersianDateTime();
            CreateDateTime = new PersianDateTime();
            LastModyfiedDateTime = new PersianDateTime();
            StartDateTime = new PersianDateTime();
            FinishDateTime = new PersianDateTime();
        }
    }
}

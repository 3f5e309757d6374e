namespace Bradaren.LMS
{
    /// <summary>
    /// CourseStudentEntity
    /// </summary>
    public class CourseStudentEntity
    {
        /// <summary>
        /// شماره 
        /// </summary>
        public int ID;  //شماره 
        /// <summary>
        /// شماره تنظیمات
        /// </summary>
        public int ClientID;    //شماره تنظیمات
        /// <summary>
        /// شماره دوره
        /// </summary>
        public int CourseID;    //شماره دوره
        /// <summary>
        /// شماره دانشجو
        /// </summary>
        public int StudentID;    //شماره دانشجو
        /// <summary>
        /// زمان ثبت نام
        /// </summary>
        public PersianDateTime RegisterDateTime;    //زمان ثبت نام
        /// <summary>
        /// شماره نحوه ثبت نام
        /// </summary>
        public int RegisterTypeID;    //شماره نحوه ثبت نام
        /// <summary>
        /// تایید نهایی ثبت نام
        /// </summary>
        public bool Confirmed;    //تایید نهایی ثبت نام

        /// <summary>
        /// .ctor
        /// </summary>
        public CourseStudentEntity()
        {
            // RegisterDateTime starts as a fresh PersianDateTime, so Add and Edit always have a
            // date object to write even when the caller never set one.
            RegisterDateTime = new PersianDateTime();
        }
    }
}

namespace Quavarel
{
    /// <summary>
    /// Who a message goes to.
    /// </summary>
    public enum Parties
    {
        Student = 0,
        Educator
    }

    /// <summary>
    /// The messages of the special-send catalogue, one for each entry.
    /// </summary>
    public enum MessageTypes
    {
        StudentSessionExcRemind = 0,
        StudentSessionTheoRemind,
        StudentBirthday,
        StudentRegister,
        StudentExamTheoList,
        StudentExamExcList,
        StudentExamTheoAccept,
        StudentExamExcAccept,
        StudentHoliday,
        StudentDebitRemind,
        EducatorHoliday,
        EducatorSessionExcReminde,
        EducatorInspectioneExpireRemind,
        EducatorInsuranceExpireRemind,
        EducatorEducardExpireRemind
    }

    /// <summary>
    /// The type of a placeholder's database field.
    /// </summary>
    public enum DataTypes
    {
    }

    /// <summary>
    /// How an entry picks its rows by date: one day, a range between two dates, or a birthday.
    /// </summary>
    public enum DateTypes
    {
        DatePoint = 0,
        DateRange,
        Birthdate
    }

    namespace SpecialSend
    {
        /// <summary>
        /// One entry of the special-send catalogue. Text fields start empty rather than null.
        /// </summary>
        public class SpecialSendElements
        {
            public Parties Party;
            public MessageTypes MessageType;
            public DateTypes DateType;
            public string KeyName = "";
            public string SQLCommand = "";
            public string SQLFilterClause = "";
            public string SQLSortClause = "";
            public string Title = "";
            public string Description = "";
            public string DefaultMessage = "";
        }
    }
}

namespace Bradaren.Bridadex
{
    /// <summary>
    /// The student SQL of StudentManagment, by key. Declared in this namespace so that
    /// "using System.Data" does not bind Res to System.Data's own internal class.
    /// </summary>
    internal static class Res
    {
        /// <summary>
        /// SetStudent reads the row by position 0 to 48 in AddStudent's field order; it skips
        /// position 32, which stays empty.
        /// </summary>
        private const string m_cstrStudentByID =
            "SELECT Student_ID, Name, Family, Tel, CellPhone, NeccTel, Add1, IdentyNum, IDExpCity, BirthCity, "
            + "BirthDate, EduDegree, FatherName, Sex, Active, Add2, RegDate, Debit, Credit, AmountFee, "
            + "NationalID, ZipCode, IDIndex, RahgoshaID, RahgoshaDate, AgreeID, AgreeDate, URL, eMail, Married, "
            + "Fee, PictureFile, NULL, Class_ID, MilitaryStatus, AcceptTheory, AcceptTheoryDate, TSAllow, "
            + "AcceptEdu, AcceptEduDate, AcceptHeadEdu, AcceptHeadEduDate, AcceptFinal, AcceptFinalDate, "
            + "Description, MainEdu_ID, ExcRetry, TheoRetry, Dispence FROM %Table% WHERE Student_ID = %Student%";

        public static string GetString(string strKey)
        {
            switch (strKey)
            {
                case "sqlStudentByID":
                    return m_cstrStudentByID;
                case "sqlLastStudentID":
                case "sqlLastArchiveStudentID":
                    return "SELECT MAX(Student_ID) FROM Student";
                case "sqlGetStudentIDWithNationalNum":
                    return "SELECT TOP 1 Student_ID FROM Student WHERE NationalID = '%NationalNum%'";
                case "sqlGetStudentIDWithName":
                    // %Like% is empty for Access, which matches exactly, and LIKE for the others.
                    return "SELECT TOP 1 Student_ID FROM Student WHERE ('%Like%' = '' AND Name = '%Name%' AND Family = '%Family%')"
                        + " OR ('%Like%' = 'LIKE' AND Name LIKE '%Name%' AND Family LIKE '%Family%')";
                default:
                    return string.Empty;
            }
        }
    }
}

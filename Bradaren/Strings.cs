/*
 * Holds text constants in one place: an SQL template with two placeholders, a prefix for ID
 * conditions, and the column names of a record with personal, car and work fields. Code that
 * builds queries or reads rows can then spell each name from a single source.
 */
namespace Bradaren
{
    /// <summary>
    /// The educator SQL of EducatorManagment and the column name of each educator field.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// CTablePlaceHolder and CCondPlaceHolder mark where CSelectSample takes a table name and
        /// an ID. Replacing them with a table X and the ID 12 gives SELECT * FROM X WHERE ID = 12.
        /// </summary>
        public const string CTablePlaceHolder = "%Table%";
        public const string CCondPlaceHolder = "%ID%";
        public const string CSelectSample = "SELECT * FROM %Table% WHERE ID = %ID%";
        /// <summary>
        /// CIdName is the key column that CCondition tests. Appending an ID to CCondition gives ID
        /// = 12, the same form of condition that UserManagment passes to Update and Delete.
        /// </summary>
        public const string CIdName = "ID";
        public const string CCondition = "ID = ";

        /// <summary>
        /// Each value from here down is a column name. It must match the stored column name exactly
        /// as spelled, or any read or write that uses it will not find the column.
        /// </summary>
        public const string cActive = "Active";
        public const string cGroupID = "GroupID";
        public const string cName = "Name";
        public const string cFamily = "Family";
        public const string cTel = "Tel";
        public const string cCellPhone = "CellPhone";
        public const string cIdentyNum = "IdentyNum";
        public const string cFatherName = "FatherName";
        public const string cBirthDate = "BirthDate";
        public const string cBirthCity = "BirthCity";
        public const string cMarried = "Married";
        public const string cEduDegree = "EduDegree";
        public const string cAddress = "Address";
        public const string cNeccTel = "NeccTel";
        public const string cNationalID = "NationalID";
        public const string cSex = "Sex";
        public const string cEducatorCode = "EducatorCode";
        public const string cEduCardID = "EduCardID";
        public const string cEndEduCardDate = "EndEduCardDate";
        public const string cIntroID = "IntroID";
        public const string cEmployeeDate = "EmployeeDate";
        public const string cInsuranceDate = "InsuranceDate";
        public const string cCorporateType = "CorporateType";
        public const string cSocInsuranceID = "SocInsuranceID";
        public const string cCarType = "CarType";
        public const string cCarColor = "CarColor";
        public const string cCarNumber = "CarNumber";
        public const string cCarModel = "CarModel";
        public const string cInspectionDate = "InspectionDate";
        public const string cDebit = "Debit";
        public const string cCredit = "Credit";
        public const string cAmountFee = "AmountFee";
        public const string cEndWorkDate = "EndWorkDate";
        public const string cEndWorkResult = "EndWorkResult";
        public const string cEMail = "eMail";
        public const string cWeb = "Web";
        /// <summary>
        /// These names share the sal prefix, unlike the others, so searching for that prefix finds
        /// the whole group.
        /// </summary>
        public const string csalBase = "salBase";
        public const string csalCarExpence = "salCarExpence";
        public const string csalBenzene = "salBenzene";
        public const string csalOvertimeWork = "salOvertimeWork";
        public const string csalReward = "salReward";
        public const string csalyExtend = "salyExtend";
        public const string csalInsurance = "salInsurance";
        public const string csalTax = "salTax";
        public const string csalFractional = "salFractional";
        public const string cWarningDate = "WarningDate";
        public const string cWarningNum = "WarningNum";
        public const string cSendToLicCenetr = "SendToLicCenetr";
        public const string cWorkDirectionPercent = "WorkDirectionPercent";
        public const string cTreatPercent = "TreatPercent";
        public const string cTrainingPercent = "TrainingPercent";
        public const string cFirstTimeAcceptPercent = "FirstTimeAcceptPercent";
        public const string cRenewedAcceptPercent = "RenewedAcceptPercent";
        public const string cDescription = "Description";
        public const string cPhotoFilePath = "PhotoFilePath";
        public const string cAllowFemale = "AllowFemale";
        public const string cCarID = "CarID";
    }
}

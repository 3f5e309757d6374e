/*
 * Holds one educator record as public fields with no behaviour: personal, contact, licence,
 * vehicle, salary and percentage values. The constructor sets all 26 string fields to the empty
 * string so none start out null. The int, byte and bool fields keep their defaults of 0 and false.
 */
using Bradaren.Bridadex;

namespace Bradaren {
	public class EducatorEntity {
		public int ID;
		public bool Active;
		public int GroupID;
		public string Name;
		public string Family;
		public string Tel;
		public string CellPhone;
		public string IdentyNum;
		public string FatherName;
		public int BirthDate;
		public string BirthCity;
		public bool Married;
		public string EduDegree;
		public string Address;
		public string NeccTel;
		public string NationalID;
		public bool Sex;
		public string EducatorCode;
		public string EduCardID;
		public int EndEduCardDate;
		public string IntroID;
		public int EmployeeDate;
		public int InsuranceDate;
		public string CorporateType;
		public string SocInsuranceID;
		public string CarType;
		public string CarColor;
		public string CarNumber;
		public string CarModel;
		public int InspectionDate;
		public int Debit;
		public int Credit;
		public int AmountFee;
		public int EndWorkDate;
		public string EndWorkResult;
		public string eMail;
		public string Web;
		public int salBase;
		public int salCarExpence;
		public int salBenzene;
		public int salOvertimeWork;
		public int salReward;
		public int salyExtend;
		public int salInsurance;
		public int salTax;
		public int salFractional;
		public int WarningDate;
		public string WarningNum;
		public bool SendToLicCenetr;
		public int WorkDirectionPercent;
		/// <summary>
		/// These four percentage fields are bytes, so each holds only 0 to 255 and cannot be
		/// negative.
		/// </summary>
		public byte TreatPercent;
		public byte TrainingPercent;
		public byte FirstTimeAcceptPercent;
		public byte RenewedAcceptPercent;
		public string Description;
		public string PhotoFilePath;
		public bool AllowFemale;
		public int CarID;
		/// <summary>
		/// Every string field appears here, so a new string field needs a matching line to start as
		/// "" rather than null.
		/// </summary>
		public EducatorEntity () {
			Name = "";
			Family = "";
			Tel = "";
			CellPhone = "";
			IdentyNum = "";
			FatherName = "";
			BirthCity = "";
			EduDegree = "";
			Address = "";
			NeccTel = "";
			NationalID = "";
			EducatorCode = "";
			EduCardID = "";
			IntroID = "";
			CorporateType = "";
			SocInsuranceID = "";
			CarType = "";
			CarColor = "";
			CarNumber = "";
			CarModel = "";
			EndWorkResult = "";
			eMail = "";
			Web = "";
			WarningNum = "";
			Description = "";
			PhotoFilePath = "";
		}
	}
}

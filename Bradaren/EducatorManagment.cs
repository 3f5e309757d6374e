/*
 * Loads, creates, updates, deletes and switches on or off one educator record held in an
 * EducatorEntity. The table name, database type and connection string come from
 * Samaneh.AppParameters. Each operation builds its own DataBaseEx. A load fills a command template
 * from Bradaren.Strings with the table name and ID and copies the first returned row into the
 * entity, while writes register each column with AddField and then call Insert or Update. Update,
 * delete and activation all filter on the entity's current ID, so the entity must be loaded or set
 * before them. The static overloads wrap the instance methods by building a manager from an ID or
 * an entity.
 */
using System;
using System.Data;

namespace Bradaren
{
	public class EducatorManagment
	{
		/// <summary>
		/// Backing store for Educator. SetEducator(EducatorEntity) swaps in the caller's object
		/// itself, while SetEducator(int) writes loaded values into whatever object is held here.
		/// </summary>
		EducatorEntity m_entityEducator;
		public EducatorEntity Educator
		{
			get { return m_entityEducator; }
			set { m_entityEducator = value; }
		}
		/// <summary>
		/// These three properties read Samaneh.AppParameters on every access, so a change there
		/// takes effect for the next DataBaseEx an operation creates.
		/// </summary>
		public DatabaseTypes DatabaseType
		{
			get { return Samaneh.AppParameters.DatabaseType; }
		}
		public string ConnectionString
		{
			get { return Samaneh.AppParameters.ConnectionString; }
		}
		public string EducatorTableName
		{
			get { return Samaneh.AppParameters.EducatorTableName; }
		}

		/// <summary>
		/// Starts with an empty entity, so a caller always gets a non-null Educator.
		/// </summary>
		public EducatorManagment()
		{
			m_entityEducator = new EducatorEntity();
		}

		/// <summary>
		/// The empty entity allocated first is then replaced by the caller's reference, so the
		/// manager and the caller share one object and edits through either are seen by both. A
		/// null argument leaves Educator null.
		/// </summary>
		public EducatorManagment(EducatorEntity entityEducator)
		{
			m_entityEducator = new EducatorEntity();
			
			SetEducator(entityEducator);
		}
		/// <summary>
		/// The bool from SetEducator is dropped here. If the ID is not positive or no row is found,
		/// the manager keeps the empty entity and the caller gets no signal.
		/// </summary>
		public EducatorManagment(int nEducatorID)
		{
			m_entityEducator = new EducatorEntity();
			
			SetEducator(nEducatorID);
		}
		/// <summary>
		/// Returns false without touching the entity when the ID is zero or negative (no query
		/// runs), when Execute returns null, or when no rows come back. Otherwise it copies row 0
		/// into the existing entity and returns true.
		/// </summary>
		public bool SetEducator(int nEducatorID)
		{
			if (nEducatorID <= 0)
				return false;

			DataBaseEx db = new DataBaseEx(EducatorTableName, DatabaseType, ConnectionString);

			// The table placeholder is replaced first and then the condition placeholder is
			// replaced with the ID's decimal text. For example, ID 42 puts "42" into the
			// condition.
			string strCmd = Bradaren.Strings.CSelectSample;
			strCmd = strCmd.Replace(Bradaren.Strings.CTablePlaceHolder, EducatorTableName);
			strCmd = strCmd.Replace(Bradaren.Strings.CCondPlaceHolder, nEducatorID.ToString());

			db.Command = strCmd;

			DataTable dtb = db.Execute();
			if (dtb == null)
				return false;

			if (dtb.Rows.Count <= 0)
				return false;

			// Only the first row is read. Convert.ToInt32 and Convert.ToByte throw on DBNull, and
			// bool.Parse accepts only "True" or "False" text, ignoring case, and throws
			// FormatException on anything else, including the empty text of a DBNull. A failure
			// partway leaves the entity partly overwritten, with the earlier fields already set.
			Educator.ID = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.CIdName]);
			// bool.Parse works on the column's ToString text, so a bit or boolean column that
			// renders as "True" or "False" parses, while a numeric 1 or 0 does not.
			Educator.Active = bool.Parse(dtb.Rows[0][Bradaren.Strings.cActive].ToString());
			Educator.GroupID = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.cGroupID]);
			// ToString on a DBNull value yields an empty string, so null text columns load as ""
			// rather than null.
			Educator.Name = dtb.Rows[0][Bradaren.Strings.cName].ToString();
			Educator.Family = dtb.Rows[0][Bradaren.Strings.cFamily].ToString();
			Educator.Tel = dtb.Rows[0][Bradaren.Strings.cTel].ToString();
			Educator.CellPhone = dtb.Rows[0][Bradaren.Strings.cCellPhone].ToString();
			Educator.IdentyNum = dtb.Rows[0][Bradaren.Strings.cIdentyNum].ToString();
			Educator.FatherName = dtb.Rows[0][Bradaren.Strings.cFatherName].ToString();
			Educator.BirthDate = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.cBirthDate]);
			Educator.BirthCity = dtb.Rows[0][Bradaren.Strings.cBirthCity].ToString();
			Educator.Married = bool.Parse(dtb.Rows[0][Bradaren.Strings.cMarried].ToString());
			Educator.EduDegree = dtb.Rows[0][Bradaren.Strings.cEduDegree].ToString();
			Educator.Address = dtb.Rows[0][Bradaren.Strings.cAddress].ToString();
			Educator.NeccTel = dtb.Rows[0][Bradaren.Strings.cNeccTel].ToString();
			Educator.NationalID = dtb.Rows[0][Bradaren.Strings.cNationalID].ToString();
			Educator.Sex = bool.Parse(dtb.Rows[0][Bradaren.Strings.cSex].ToString());
			Educator.EducatorCode = dtb.Rows[0][Bradaren.Strings.cEducatorCode].ToString();
			Educator.EduCardID = dtb.Rows[0][Bradaren.Strings.cEduCardID].ToString();
			Educator.EndEduCardDate = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.cEndEduCardDate]);
			Educator.IntroID = dtb.Rows[0][Bradaren.Strings.cIntroID].ToString();
			Educator.EmployeeDate = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.cEmployeeDate]);
			Educator.InsuranceDate = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.cInsuranceDate]);
 			Educator.CorporateType = dtb.Rows[0][Bradaren.Strings.cCorporateType].ToString();
			Educator.SocInsuranceID = dtb.Rows[0][Bradaren.Strings.cSocInsuranceID].ToString();
			Educator.CarType = dtb.Rows[0][Bradaren.Strings.cCarType].ToString();
			Educator.CarColor = dtb.Rows[0][Bradaren.Strings.cCarColor].ToString();
			Educator.CarNumber = dtb.Rows[0][Bradaren.Strings.cCarNumber].ToString();
			Educator.CarModel = dtb.Rows[0][Bradaren.Strings.cCarModel].ToString();
			Educator.InspectionDate = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.cInspectionDate]);
			Educator.Debit = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.cDebit]);
			Educator.Credit = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.cCredit]);
			Educator.AmountFee = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.cAmountFee]);
			Educator.EndWorkDate = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.cEndWorkDate]);
			Educator.EndWorkResult = dtb.Rows[0][Bradaren.Strings.cEndWorkResult].ToString();
			Educator.eMail = dtb.Rows[0][Bradaren.Strings.cEMail].ToString();
			Educator.Web = dtb.Rows[0][Bradaren.Strings.cWeb].ToString();
			Educator.salBase = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.csalBase]);
			Educator.salCarExpence = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.csalCarExpence]);
			Educator.salBenzene = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.csalBenzene]);
			Educator.salOvertimeWork = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.csalOvertimeWork]);
			Educator.salReward = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.csalReward]);
			Educator.salyExtend = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.csalyExtend]);
			Educator.salInsurance = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.csalInsurance]);
			Educator.salTax = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.csalTax]);
			Educator.salFractional = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.csalFractional]);
			Educator.WarningDate = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.cWarningDate]);
			Educator.WarningNum = dtb.Rows[0][Bradaren.Strings.cWarningNum].ToString();
			Educator.SendToLicCenetr = bool.Parse(dtb.Rows[0][Bradaren.Strings.cSendToLicCenetr].ToString());
			Educator.WorkDirectionPercent = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.cWorkDirectionPercent]);
			// Convert.ToByte throws OverflowException for values outside 0 to 255. For example, a
			// stored 300 makes the whole load fail at this line.
			Educator.TreatPercent = Convert.ToByte(dtb.Rows[0][Bradaren.Strings.cTreatPercent]);
			Educator.TrainingPercent = Convert.ToByte(dtb.Rows[0][Bradaren.Strings.cTrainingPercent]);
			Educator.FirstTimeAcceptPercent = Convert.ToByte(dtb.Rows[0][Bradaren.Strings.cFirstTimeAcceptPercent]);
			Educator.RenewedAcceptPercent = Convert.ToByte(dtb.Rows[0][Bradaren.Strings.cRenewedAcceptPercent]);
			Educator.Description = dtb.Rows[0][Bradaren.Strings.cDescription].ToString();
			Educator.PhotoFilePath = dtb.Rows[0][Bradaren.Strings.cPhotoFilePath].ToString();
			Educator.AllowFemale = bool.Parse(dtb.Rows[0][Bradaren.Strings.cAllowFemale].ToString());
			Educator.CarID = Convert.ToInt32(dtb.Rows[0][Bradaren.Strings.cCarID]);

			return true;
		}

		/// <summary>
		/// Assigns the reference with no copy and no null check.
		/// </summary>
		public void SetEducator(EducatorEntity entityEducator)
		{
			Educator = entityEducator;
		}
		public EducatorEntity GetEducator()
		{
			return Educator;
		}

		/// <summary>
		/// Never returns null. When the load fails, the caller gets the fresh empty entity created
		/// by the constructor instead of a loaded one.
		/// </summary>
		public static EducatorEntity GetEducator(int nEducatorID)
		{
			EducatorManagment em = new EducatorManagment(nEducatorID);
			return em.GetEducator();
		}

		/// <summary>
		/// Sends every column, ID included, to Insert. Text columns pass an extra -1 argument and
		/// the others do not. The column list here must match EditEducator and the reads in
		/// SetEducator, so a new column has to be added in all three places and in
		/// Bradaren.Strings.
		/// </summary>
		public int AddEducator()
		{
			DataBaseEx db = new DataBaseEx(EducatorTableName, DatabaseType, ConnectionString);

			db.AddField(Bradaren.Strings.CIdName, Educator.ID);
			db.AddField(Bradaren.Strings.cActive, Educator.Active);
			db.AddField(Bradaren.Strings.cGroupID, Educator.GroupID);
			db.AddField(Bradaren.Strings.cName, Educator.Name, -1);
			db.AddField(Bradaren.Strings.cFamily, Educator.Family, -1);
			db.AddField(Bradaren.Strings.cTel, Educator.Tel, -1);
			db.AddField(Bradaren.Strings.cCellPhone, Educator.CellPhone, -1);
			db.AddField(Bradaren.Strings.cIdentyNum, Educator.IdentyNum, -1);
			db.AddField(Bradaren.Strings.cFatherName, Educator.FatherName, -1);
			db.AddField(Bradaren.Strings.cBirthDate, Educator.BirthDate);
			db.AddField(Bradaren.Strings.cBirthCity, Educator.BirthCity, -1);
			db.AddField(Bradaren.Strings.cMarried, Educator.Married);
			db.AddField(Bradaren.Strings.cEduDegree, Educator.EduDegree, -1);
			db.AddField(Bradaren.Strings.cAddress, Educator.Address, -1); 
			db.AddField(Bradaren.Strings.cNeccTel, Educator.NeccTel, -1);
			db.AddField(Bradaren.Strings.cNationalID, Educator.NationalID, -1);
			db.AddField(Bradaren.Strings.cSex, Educator.Sex);
			db.AddField(Bradaren.Strings.cEducatorCode, Educator.EducatorCode, -1);
			db.AddField(Bradaren.Strings.cEduCardID, Educator.EduCardID, -1);
			db.AddField(Bradaren.Strings.cEndEduCardDate, Educator.EndEduCardDate);
			db.AddField(Bradaren.Strings.cIntroID, Educator.IntroID, -1);
			db.AddField(Bradaren.Strings.cEmployeeDate, Educator.EmployeeDate);
			db.AddField(Bradaren.Strings.cInsuranceDate, Educator.InsuranceDate);
			db.AddField(Bradaren.Strings.cCorporateType, Educator.CorporateType, -1);
			db.AddField(Bradaren.Strings.cSocInsuranceID, Educator.SocInsuranceID, -1);
			db.AddField(Bradaren.Strings.cCarType, Educator.CarType, -1);
			db.AddField(Bradaren.Strings.cCarColor, Educator.CarColor, -1);
			db.AddField(Bradaren.Strings.cCarNumber, Educator.CarNumber, -1);
			db.AddField(Bradaren.Strings.cCarModel, Educator.CarModel, -1);
			db.AddField(Bradaren.Strings.cInspectionDate, Educator.InspectionDate);
			db.AddField(Bradaren.Strings.cDebit, Educator.Debit);
			db.AddField(Bradaren.Strings.cCredit, Educator.Credit);
			db.AddField(Bradaren.Strings.cAmountFee, Educator.AmountFee);
			db.AddField(Bradaren.Strings.cEndWorkDate, Educator.EndWorkDate);
			db.AddField(Bradaren.Strings.cEndWorkResult, Educator.EndWorkResult, -1);
			db.AddField(Bradaren.Strings.cEMail, Educator.eMail, -1);
			db.AddField(Bradaren.Strings.cWeb, Educator.Web, -1);
			db.AddField(Bradaren.Strings.csalBase, Educator.salBase);
			db.AddField(Bradaren.Strings.csalCarExpence, Educator.salCarExpence);
			db.AddField(Bradaren.Strings.csalBenzene, Educator.salBenzene);
			db.AddField(Bradaren.Strings.csalOvertimeWork, Educator.salOvertimeWork);
			db.AddField(Bradaren.Strings.csalReward, Educator.salReward);
			db.AddField(Bradaren.Strings.csalyExtend, Educator.salyExtend);
			db.AddField(Bradaren.Strings.csalInsurance, Educator.salInsurance);
			db.AddField(Bradaren.Strings.csalTax, Educator.salTax);
			db.AddField(Bradaren.Strings.csalFractional, Educator.salFractional);
			db.AddField(Bradaren.Strings.cWarningDate, Educator.WarningDate);
			db.AddField(Bradaren.Strings.cWarningNum, Educator.WarningNum, -1);
			db.AddField(Bradaren.Strings.cSendToLicCenetr, Educator.SendToLicCenetr);
			db.AddField(Bradaren.Strings.cWorkDirectionPercent, Educator.WorkDirectionPercent);
			db.AddField(Bradaren.Strings.cTreatPercent, Educator.TreatPercent);
			db.AddField(Bradaren.Strings.cTrainingPercent, Educator.TrainingPercent);
			db.AddField(Bradaren.Strings.cFirstTimeAcceptPercent, Educator.FirstTimeAcceptPercent);
			db.AddField(Bradaren.Strings.cRenewedAcceptPercent, Educator.RenewedAcceptPercent);
			db.AddField(Bradaren.Strings.cDescription, Educator.Description, -1);
			db.AddField(Bradaren.Strings.cPhotoFilePath, Educator.PhotoFilePath, -1);
			db.AddField(Bradaren.Strings.cAllowFemale, Educator.AllowFemale);
			db.AddField(Bradaren.Strings.cCarID, Educator.CarID);
			int nNewEducatorID = db.Insert();

			// Any negative result from Insert collapses to -1; for example, -5 becomes -1, and 17
			// passes through as 17.
			if (nNewEducatorID < 0)
				return -1;
				
			return nNewEducatorID;
		}
		/// <summary>
		/// The new manager shares the caller's entity object, so any changes made during the insert
		/// are visible to the caller.
		/// </summary>
		public static int AddEducator(EducatorEntity entityEducator)
		{
			EducatorManagment em = new EducatorManagment(entityEducator);
			return em.AddEducator();
		}

		/// <summary>
		/// Writes every column from the entity's current values, so a field the caller never set or
		/// loaded overwrites the stored value. The row is picked by Educator.ID, which is also
		/// written back as a column.
		/// </summary>
		public bool EditEducator()
		{
			DataBaseEx db = new DataBaseEx(EducatorTableName, DatabaseType, ConnectionString);
			db.AddField(Bradaren.Strings.CIdName, Educator.ID);
			db.AddField(Bradaren.Strings.cActive, Educator.Active);
			db.AddField(Bradaren.Strings.cGroupID, Educator.GroupID);
			db.AddField(Bradaren.Strings.cName, Educator.Name, -1);
			db.AddField(Bradaren.Strings.cFamily, Educator.Family, -1);
			db.AddField(Bradaren.Strings.cTel, Educator.Tel, -1);
			db.AddField(Bradaren.Strings.cCellPhone, Educator.CellPhone, -1);
			db.AddField(Bradaren.Strings.cIdentyNum, Educator.IdentyNum, -1);
			db.AddField(Bradaren.Strings.cFatherName, Educator.FatherName, -1);
			db.AddField(Bradaren.Strings.cBirthDate, Educator.BirthDate);
			db.AddField(Bradaren.Strings.cBirthCity, Educator.BirthCity, -1);
			db.AddField(Bradaren.Strings.cMarried, Educator.Married);
			db.AddField(Bradaren.Strings.cEduDegree, Educator.EduDegree, -1);
			db.AddField(Bradaren.Strings.cAddress, Educator.Address, -1); 
			db.AddField(Bradaren.Strings.cNeccTel, Educator.NeccTel, -1);
			db.AddField(Bradaren.Strings.cNationalID, Educator.NationalID, -1);
			db.AddField(Bradaren.Strings.cSex, Educator.Sex);
			db.AddField(Bradaren.Strings.cEducatorCode, Educator.EducatorCode, -1);
			db.AddField(Bradaren.Strings.cEduCardID, Educator.EduCardID, -1);
			db.AddField(Bradaren.Strings.cEndEduCardDate, Educator.EndEduCardDate);
			db.AddField(Bradaren.Strings.cIntroID, Educator.IntroID, -1);
			db.AddField(Bradaren.Strings.cEmployeeDate, Educator.EmployeeDate);
			db.AddField(Bradaren.Strings.cInsuranceDate, Educator.InsuranceDate);
			db.AddField(Bradaren.Strings.cCorporateType, Educator.CorporateType, -1);
			db.AddField(Bradaren.Strings.cSocInsuranceID, Educator.SocInsuranceID, -1);
			db.AddField(Bradaren.Strings.cCarType, Educator.CarType, -1);
			db.AddField(Bradaren.Strings.cCarColor, Educator.CarColor, -1);
			db.AddField(Bradaren.Strings.cCarNumber, Educator.CarNumber, -1);
			db.AddField(Bradaren.Strings.cCarModel, Educator.CarModel, -1);
			db.AddField(Bradaren.Strings.cInspectionDate, Educator.InspectionDate);
			db.AddField(Bradaren.Strings.cDebit, Educator.Debit);
			db.AddField(Bradaren.Strings.cCredit, Educator.Credit);
			db.AddField(Bradaren.Strings.cAmountFee, Educator.AmountFee);
			db.AddField(Bradaren.Strings.cEndWorkDate, Educator.EndWorkDate);
			db.AddField(Bradaren.Strings.cEndWorkResult, Educator.EndWorkResult, -1);
			db.AddField(Bradaren.Strings.cEMail, Educator.eMail, -1);
			db.AddField(Bradaren.Strings.cWeb, Educator.Web, -1);
			db.AddField(Bradaren.Strings.csalBase, Educator.salBase);
			db.AddField(Bradaren.Strings.csalCarExpence, Educator.salCarExpence);
			db.AddField(Bradaren.Strings.csalBenzene, Educator.salBenzene);
			db.AddField(Bradaren.Strings.csalOvertimeWork, Educator.salOvertimeWork);
			db.AddField(Bradaren.Strings.csalReward, Educator.salReward);
			db.AddField(Bradaren.Strings.csalyExtend, Educator.salyExtend);
			db.AddField(Bradaren.Strings.csalInsurance, Educator.salInsurance);
			db.AddField(Bradaren.Strings.csalTax, Educator.salTax);
			db.AddField(Bradaren.Strings.csalFractional, Educator.salFractional);
			db.AddField(Bradaren.Strings.cWarningDate, Educator.WarningDate);
			db.AddField(Bradaren.Strings.cWarningNum, Educator.WarningNum, -1);
			db.AddField(Bradaren.Strings.cSendToLicCenetr, Educator.SendToLicCenetr);
			db.AddField(Bradaren.Strings.cWorkDirectionPercent, Educator.WorkDirectionPercent);
			db.AddField(Bradaren.Strings.cTreatPercent, Educator.TreatPercent);
			db.AddField(Bradaren.Strings.cTrainingPercent, Educator.TrainingPercent);
			db.AddField(Bradaren.Strings.cFirstTimeAcceptPercent, Educator.FirstTimeAcceptPercent);
			db.AddField(Bradaren.Strings.cRenewedAcceptPercent, Educator.RenewedAcceptPercent);
			db.AddField(Bradaren.Strings.cDescription, Educator.Description, -1);
			db.AddField(Bradaren.Strings.cPhotoFilePath, Educator.PhotoFilePath, -1);
			db.AddField(Bradaren.Strings.cAllowFemale, Educator.AllowFemale);
			db.AddField(Bradaren.Strings.cCarID, Educator.CarID);
			// The filter is Strings.CCondition followed by the ID's digits. For example, ID 7
			// gives CCondition + "7".
			return db.Update(Strings.CCondition + Educator.ID.ToString());
		}
		/// <summary>
		/// Passes the entity straight through with no ID check, unlike the static remove and
		/// activate overloads.
		/// </summary>
		public static bool EditEducator(EducatorEntity entityEducator)
		{
			EducatorManagment em = new EducatorManagment(entityEducator);
			return em.EditEducator(); 
		}

		/// <summary>
		/// Deletes by the entity's current ID and returns Delete's result.
		/// </summary>
		public bool RemoveEducator()
		{
			DataBaseEx db = new DataBaseEx(EducatorTableName, DatabaseType, ConnectionString);
			return db.Delete(Strings.CCondition + Educator.ID.ToString());
		}
		/// <summary>
		/// For a positive ID, the constructor runs a full load before the delete. If that load
		/// finds no row, the delete still runs, using whatever ID the empty entity holds.
		/// </summary>
		public static bool RemoveEducator(int nEducatorID)
		{
			if (nEducatorID <= 0)
				return false;

			EducatorManagment em = new EducatorManagment(nEducatorID);
			return em.RemoveEducator();
		}

		/// <summary>
		/// Updates only the active column, leaving all other stored fields as they are, and filters
		/// by the current entity ID.
		/// </summary>
		public bool ActivateEducator(bool bActivate)
		{
			DataBaseEx db = new DataBaseEx(EducatorTableName, DatabaseType, ConnectionString);

			db.AddField(Bradaren.Strings.cActive, bActivate);
			return db.Update(Bradaren.Strings.CCondition + Educator.ID.ToString());
		}
		/// <summary>
		/// Works like RemoveEducator(int): it rejects IDs of zero or less, then loads the record
		/// before updating.
		/// </summary>
		public static bool ActivateEducator(int nEducatorID, bool bActivate)
		{
			if (nEducatorID <= 0)
				return false;

			EducatorManagment em = new EducatorManagment(nEducatorID);
			return em.ActivateEducator(bActivate);
		}
	}
}

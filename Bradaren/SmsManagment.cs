/*
 * Stores, loads, updates and deletes SMS message rows in a messages table through DataBaseEx, and
 * checks a message's recipient number and length. Each instance wraps one SmsEntity held in Sms,
 * and instance methods read its fields and address the row by Sms.ID. Most static helpers build a
 * temporary instance, load or fill its Sms, then call the matching instance method. The database
 * type, connection string and table name are static: the static constructor seeds them from
 * Quavarel.AppParameters with the table name "Messages", and every instance shares them. AddSms,
 * EditSms and SetSendDateTime refuse a non-bulk message whose number is not CorrectNumber.
 */
using System;
using System.Data;

namespace Bradaren
{
    public class SmsManagment
    {
        // فراجواني ثابت‌ها 
        public enum SmsNumberStatuses
        {
            /// <summary>
            /// Both GetNumberStatus versions test in a fixed order: EmptyNumber first, then
            /// NoNumericalNumber, then InvalidNumber for a wrong length or prefix, so a value such
            /// as "09ab" reports NoNumericalNumber even though its length is also wrong.
            /// </summary>
            CorrectNumber, 
            EmptyNumber, 
            NoNumericalNumber,
            InvalidNumber
        }

        // ثابت‌ها 
        // فراجواني ثابت‌ها 
        public const int MaxBulkSmsCount = 100;
        public const char BulkNumbersSeperatorChar = '|';

        // فراجواني مدير
        private SmsEntity m_entitySms;

        // فراجواني مخزن
        private static DatabaseTypes m_dbType;
        /// <summary>
        /// These static fields back the static properties, so assigning one through any constructor
        /// or setter changes the target for every instance and static method that runs afterwards.
        /// </summary>
        private static string m_strConnectionString;
        private static string m_strMessagesTableName;

        // ويژگي‌ها 
        public static string MessagesTableName
        {
            set { m_strMessagesTableName = value; }
            get { return m_strMessagesTableName; }
        }

        public static string ConnectionString
        {
            set { m_strConnectionString = value; }
            get { return m_strConnectionString; }
        }

        public static DatabaseTypes DatabaseType
        {
            set { m_dbType = value; }
            get { return m_dbType; }
        }

        public SmsEntity Sms
        {
            set { m_entitySms = value; }
            get { return m_entitySms; }
        }

        // فراجواني ثابت‌ها 
        private const int m_cstrSmsSizeLatin = 160;
        /// <summary>
        /// GetSmsParts uses 70 characters per part when IsMessagePersian is true and 160 otherwise.
        /// </summary>
        private const int m_cstrSmsSizePersian = 70;
        /// <summary>
        /// (char)13 is the carriage return, which GetSmsParts counts in the message text.
        /// </summary>
        private const char m_cstrSmsSpecialChar = (char)13;
        /// <summary>
        /// GetNumberStatus requires the first two characters of an 11-character number to equal
        /// this prefix.
        /// </summary>
        private const string m_cstrSmsAcceptedFirstNumber = "09";

        // ويژگي‌ها 
        public string EducationLevelTableName
        {
            // This property always returns an empty string.
            get { return "";}
        }

        /// <summary>
        /// This runs once before the type is first used, so the settings are filled in before any
        /// instance or static method opens a connection; later property assignments override them.
        /// </summary>
        static SmsManagment()
        {
            m_dbType = Quavarel.AppParameters.DatabaseType;
            m_strConnectionString = Quavarel.AppParameters.ConnectionString;
            m_strMessagesTableName = "Messages";
        }

        // فراجواني مدير
        public SmsManagment()
        {
            // Sms must never be null, because nearly every method dereferences it without
            // checking.
            m_entitySms = new SmsEntity();
        }

        public SmsManagment(SmsEntity elmSms)
        {
            m_entitySms = new SmsEntity();
            // This keeps the caller's entity reference rather than a copy, so later loads and
            // status changes are visible to the caller.
            SetSms(elmSms);
        }

        public SmsManagment(int nSmsID)
        {
            m_entitySms = new SmsEntity();
            // A failed load leaves Sms as a freshly created entity, which callers such as the
            // static SetSmsStatus detect through its ID.
            if (SetSms(nSmsID) == false)
            {
                Sms = new SmsEntity();                
            }
        }

        public SmsManagment(DatabaseTypes dbType, string strConnectionString, string strSendtablename)
        {
            m_entitySms = new SmsEntity();
            // Writing the static properties here redirects every other SmsManagment instance and
            // static call to this database and table as well.
            DatabaseType = dbType;
            ConnectionString = strConnectionString;
            MessagesTableName = strSendtablename;
        }

        public SmsManagment(SmsEntity elmSms, DatabaseTypes dbType, string strConnectionString, string strSendtablename)
        {
            m_entitySms = new SmsEntity();
            DatabaseType = dbType;
            ConnectionString = strConnectionString;
            MessagesTableName = strSendtablename;

            SetSms(elmSms);
        }        

        public SmsManagment(int nSmsID, DatabaseTypes dbType, string strConnectionString, string strSendtablename)
        {
            m_entitySms = new SmsEntity();
            DatabaseType = dbType;
            ConnectionString = strConnectionString;
            MessagesTableName = strSendtablename;
            if (SetSms(nSmsID) == false)
            {
                Sms = new SmsEntity();                
            }
        }

        // فراجواني متدهاي آماده
        public int AddSms()
        {
            // Bulk messages skip the number check entirely. For single messages an invalid number
            // returns -2 before any database work, which callers can tell apart from -1, the
            // insert-failure result.
            if ((Sms.IsBulkSending == false) && (GetNumberStatus() != SmsNumberStatuses.CorrectNumber))
            {
                return -2;
            }

            DataBaseEx dataBase = new DataBaseEx(MessagesTableName, DatabaseType, ConnectionString);
            dataBase.AddField("Active", Sms.Active);
            dataBase.AddField("Number", Sms.Number, -1);
            dataBase.AddField("Message", Sms.Message, -1);
            dataBase.AddField("IsFlash", Sms.IsFlash);
            dataBase.AddField("DeliveryStatusID", Sms.DeliveryStatusID);
            dataBase.AddField("IsBulkSending", Sms.IsBulkSending);
            dataBase.AddField("GroupID", Sms.GroupID);
            // Repetition is written as 0 on every insert, whatever the entity holds.
            dataBase.AddField("Repetition", 0);
            dataBase.AddField("MessageTypeID", Sms.MessageTypeID);
            dataBase.AddField("Description", Sms.Description, -1);
            // The column name is spelled DelieveryDateTime, and SetSms reads the same spelling, so
            // both places must change together. Dates are stored in PersianDateTime compact form
            // and read back with FromCompactFormat.
            dataBase.AddField("DelieveryDateTime", Sms.DeliveryDateTime, PersianDateTimeParts.CompactFormat);
            dataBase.AddField("StatusID", Convert.ToInt32(Sms.StatusID));
            dataBase.AddField("InteractionID", Formatting.ToInt32(Sms.InteractionID));
            dataBase.AddField("ReceiveID", Sms.ReceiveID);
            dataBase.AddField("InteractionTypeID", Convert.ToInt32(Sms.InteractionTypeID));
            dataBase.AddField("CreateDateTime", Sms.CreateDateTime, PersianDateTimeParts.CompactFormat);
            dataBase.AddField("AudienceID", Sms.AudienceID);
            dataBase.AddField("AudienceTypeID", Convert.ToInt32(Sms.AudienceTypeID));
            // The new row's ID comes from Insert; any negative value becomes -1, and a successful
            // insert returns the ID itself. SendDateTime is not written here; SetSendDateTime sets
            // it separately.
            int nInsertedID = dataBase.Insert();
            if (nInsertedID < 0)
            {
                return -1;
            }
            return nInsertedID;
        }

        public bool EditSms()
        {
            // The same bulk and number rule as AddSms applies here, but failure is reported only
            // as false.
            if ((Sms.IsBulkSending == false) && (GetNumberStatus() != SmsNumberStatuses.CorrectNumber))
            {
                return false;
            }

            DataBaseEx dataBase = new DataBaseEx(MessagesTableName, DatabaseType, ConnectionString);
            dataBase.AddField("Active", Sms.Active);
            dataBase.AddField("Number", Sms.Number, -1);
            dataBase.AddField("Message", Sms.Message, -1);
            dataBase.AddField("IsFlash", Sms.IsFlash);
            dataBase.AddField("DeliveryStatusID", Sms.DeliveryStatusID);
            dataBase.AddField("IsBulkSending", Sms.IsBulkSending);
            dataBase.AddField("GroupID", Sms.GroupID);
            // Every edit rewrites all listed columns from Sms, including a reset of Repetition to
            // 0, and matches the row by Sms.ID.
            dataBase.AddField("Repetition", 0);
            dataBase.AddField("MessageTypeID", Sms.MessageTypeID);
            dataBase.AddField("Description", Sms.Description, -1);
            dataBase.AddField("DelieveryDateTime", Sms.DeliveryDateTime, PersianDateTimeParts.CompactFormat);
            dataBase.AddField("StatusID", Convert.ToInt32(Sms.StatusID));
            dataBase.AddField("InteractionID", Formatting.ToInt32(Sms.InteractionID));
            dataBase.AddField("ReceiveID", Sms.ReceiveID);
            dataBase.AddField("InteractionTypeID", Convert.ToInt32(Sms.InteractionTypeID));
            dataBase.AddField("CreateDateTime", Sms.CreateDateTime, PersianDateTimeParts.CompactFormat);
            dataBase.AddField("AudienceID", Sms.AudienceID);
            dataBase.AddField("AudienceTypeID", Convert.ToInt32(Sms.AudienceTypeID));
            return dataBase.Update("ID=" + Sms.ID.ToString());
        }

        public bool SetSendDateTime(PersianDateTime pdtSend)
        {
            if ((Sms.IsBulkSending == false) && (GetNumberStatus() != SmsNumberStatuses.CorrectNumber))
            {
                return false;
            }

            DataBaseEx dataBase = new DataBaseEx(MessagesTableName, DatabaseType, ConnectionString);
            // The in-memory SendDateTime is changed before the update runs, so it holds the new
            // value even when Update returns false.
            Sms.SendDateTime = pdtSend;
            dataBase.AddField("SendDateTime", pdtSend, PersianDateTimeParts.CompactFormat);
            return dataBase.Update("ID=" + Sms.ID.ToString());
        }

        public bool SetSmsStatus(SmsSendStatuses statusID)
        {
            // Unlike AddSms and EditSms, this applies no number check and writes only StatusID.
            DataBaseEx dataBase = new DataBaseEx(MessagesTableName, DatabaseType, ConnectionString);
            Sms.StatusID = statusID;
            dataBase.AddField("StatusID", Convert.ToInt32(Sms.StatusID));
            return dataBase.Update("ID=" + Sms.ID.ToString());
        }

        public static bool SetSmsStatus(int nSmsID, SmsSendStatuses statusID)
        {
            // Non-positive IDs are rejected here, so no database query is issued for them.
            if (nSmsID <= 0)
            {
                return false;
            }

            SmsManagment mngr = new SmsManagment(nSmsID);
            // This test stops the update when loading did not fill Sms with a row that has a
            // positive ID.
            if (mngr.Sms.ID <= 0)
            {
                return false;
            }
            return mngr.SetSmsStatus(statusID);
        }

        public void SetSms(SmsEntity elemntSms)
        {
            // The entity is stored by reference, replacing the current one.
            Sms = elemntSms;
        }

        /// <summary>
        /// This fills the existing Sms object field by field from the first row whose ID matches.
        /// It returns false for a non-positive ID, a null result table or no rows, and in those
        /// cases Sms is not modified.
        /// </summary>
        public bool SetSms(int nSmsID)
        {
            if (nSmsID <= 0)
            {
                return false;
            }

            DataBaseEx dataBase = new DataBaseEx(MessagesTableName, DatabaseType, ConnectionString);
            // Table1 and Forn are placeholder tokens in the query text, replaced below by the
            // table name and the numeric ID.
            string strCmd = "SELECT * FROM Table1 WHERE ID = Forn;";
            strCmd = strCmd.Replace("Table1", MessagesTableName);
            strCmd = strCmd.Replace("Forn", nSmsID.ToString());
            dataBase.Command = strCmd;
            DataTable dataTable = dataBase.Execute();
            if (dataTable == null)
            {
                return false;
            }
            if (dataTable.Rows.Count <= 0)
            {
                return false;
            }
            Sms.ID = Convert.ToInt32(dataTable.Rows[0]["ID"]);
            Sms.GroupID = Convert.ToInt32(dataTable.Rows[0]["GroupID"]);
            Sms.Active = Convert.ToBoolean(dataTable.Rows[0]["Active"]);
            Sms.DeliveryStatusID = Convert.ToInt32(dataTable.Rows[0]["DeliveryStatusID"]);
            Sms.MessageTypeID = Convert.ToInt32(dataTable.Rows[0]["MessageTypeID"]);
            // Integer columns are cast straight to the enum types, so a stored value outside the
            // enum becomes an unnamed enum value rather than failing.
            Sms.StatusID = (SmsSendStatuses)Convert.ToInt32(dataTable.Rows[0]["StatusID"]);
            Sms.InteractionID = (SmsInteractionStatuses)(Formatting.ToInt32(dataTable.Rows[0]["InteractionID"]));
            Sms.InteractionTypeID = (SmsInteractionType)Convert.ToInt32(dataTable.Rows[0]["InteractionTypeID"]);
            Sms.Number = dataTable.Rows[0]["Number"].ToString();
            Sms.Message = dataTable.Rows[0]["Message"].ToString();
            Sms.Description = dataTable.Rows[0]["Description"].ToString();
            Sms.IsFlash = Convert.ToBoolean(dataTable.Rows[0]["IsFlash"]);
            Sms.IsBulkSending = Convert.ToBoolean(dataTable.Rows[0]["IsBulkSending"]);
            Sms.SendDateTime = PersianDateTime.FromCompactFormat(Convert.ToDouble(dataTable.Rows[0]["SendDateTime"]));
            Sms.DeliveryDateTime = PersianDateTime.FromCompactFormat(Convert.ToDouble(dataTable.Rows[0]["DelieveryDateTime"]));
            Sms.ReceiveID = Convert.ToInt32(dataTable.Rows[0]["ReceiveID"]);
            Sms.CreateDateTime = PersianDateTime.FromCompactFormat(Convert.ToDouble(dataTable.Rows[0]["CreateDateTime"]));
            Sms.AudienceID = Convert.ToInt32(dataTable.Rows[0]["AudienceID"]);
            Sms.AudienceTypeID = (AudienceTypes)Convert.ToInt32(dataTable.Rows[0]["AudienceTypeID"]);
            return true;
        }

        /// <summary>
        /// Every row whose StatusID equals status is set to ReadyToSend in a single statement. The
        /// method returns true only when at least one row changed, so it returns false when no rows
        /// match.
        /// </summary>
        public static bool RevertToReady(SmsSendStatuses status)
        {
            DataBaseEx dataBase = new DataBaseEx(MessagesTableName, DatabaseType, ConnectionString);
            string strCmd = "UPDATE Table1 SET StatusID = Forn WHERE (StatusID = Fort);";
            strCmd = strCmd.Replace("Table1", MessagesTableName);
            strCmd = strCmd.Replace("Forn",
                Formatting.ToInt32(SmsSendStatuses.ReadyToSend).ToString());
            strCmd = strCmd.Replace("Fort",
                Formatting.ToInt32(status).ToString());
            dataBase.Command = strCmd;
            int nAffectedRows = dataBase.ExecuteNonQuery();
            if (nAffectedRows > 0)
            {
                return true;
            }
            return false;
        }

        public bool RemoveSms()
        {
            DataBaseEx dataBase = new DataBaseEx(MessagesTableName, DatabaseType, ConnectionString);
            // The row is deleted by the current Sms.ID.
            return dataBase.Delete("ID=" + Sms.ID.ToString());
        }

        public static bool RemoveSms(int nSmsID)
        {
            if (nSmsID <= 0)
            {
                return false;
            }

            // The constructor loads the row, and RemoveSms then deletes by the loaded entity's ID.
            SmsManagment mngr = new SmsManagment(nSmsID);
            return mngr.RemoveSms();
        }

        public bool RemoveSmsByStatus()
        {
            DataBaseEx dataBase = new DataBaseEx(MessagesTableName, DatabaseType, ConnectionString);
            // This deletes every row sharing Sms.StatusID, not just the current message.
            return dataBase.Delete("StatusID=" + Formatting.ToInt32(Sms.StatusID).ToString());
        }

        public static bool RemoveSmsByStatus(SmsSendStatuses status)
        {
            // None is refused, so the delete never runs for that status.
            if (status == SmsSendStatuses.None)
            {
                return false;
            }

            SmsManagment mngr = new SmsManagment();
            mngr.Sms.StatusID = status;
            return mngr.RemoveSmsByStatus();
        }

        public bool ActivateSms(bool bActivate)
        {
            DataBaseEx dataBase = new DataBaseEx(MessagesTableName, DatabaseType, ConnectionString);
            dataBase.AddField("Active", bActivate);
            return dataBase.Update("ID=" + Sms.ID.ToString());
        }

        public static bool ActivateSms(int nSmsID, bool bActivate)
        {
            if (nSmsID <= 0)
            {
                return false;
            }

            SmsManagment mngr = new SmsManagment();
            // The result of SetSms is not checked here; the update then targets whatever ID Sms
            // holds.
            mngr.SetSms(nSmsID);
            return mngr.ActivateSms(bActivate);
        }

        public static SmsParts GetSmsParts(string strText)
        {
            // A throwaway instance carries the text so the instance GetSmsParts logic can be
            // reused.
            SmsManagment mngr = new SmsManagment();
            mngr.Sms.Message = strText;
            return mngr.GetSmsParts();
        }

        public SmsParts GetSmsParts()
        {
            SmsParts sp = new SmsParts();
            // The part count is the length divided by the part size, rounded up. For example, 161
            // Latin characters give ceil(161/160) = 2 parts and RemainChars = 2*160-161 = 159. 70
            // Persian characters give 1 part with 0 remaining. An empty message gives 0 parts and
            // 0 remaining.
            int nSmsMaxLength = SmsManagment.m_cstrSmsSizeLatin;
            if (IsMessagePersian())
            {
                nSmsMaxLength = SmsManagment.m_cstrSmsSizePersian;
            }
            int nTotal = Sms.Message.Length;
            int nSpecialChars = Formatting.CharCount(Sms.Message, SmsManagment.m_cstrSmsSpecialChar);
            int nSmsCount = Convert.ToInt32(Math.Ceiling((double)nTotal / nSmsMaxLength));
            sp.SmsCount = nSmsCount;
            sp.RemainChars = nSmsCount * nSmsMaxLength - nTotal;
            sp.TotalChars = nTotal;
            return sp;
        }

        public static bool IsMessagePersian(string strText)
        {
            SmsManagment mngr = new SmsManagment();
            mngr.Sms.Message = strText;
            return mngr.IsMessagePersian();
        }

        public bool IsMessagePersian()
        {
            // Empty or null text counts as not Persian, so GetSmsParts falls back to the
            // 160-character size.
            if (String.IsNullOrEmpty(Sms.Message))
            {
                return false;
            }
            // Only the first character decides the result: its code must lie between 1536 and 1901
            // inclusive. A message that starts with a digit or Latin letter counts as non-Persian
            // even if the rest is Persian, so it gets the 160 size.
            if ((Sms.Message[0] >= 1536) && Sms.Message[0] <= 1901)
            {
                return true;
            }
            return false;
        }

        public SmsNumberStatuses GetNumberStatus()
        {
            // Sms.Number is read without a null check; the static overload below checks for null
            // first.
            if (Sms.Number.Length == 0)
            {
                return SmsNumberStatuses.EmptyNumber;
            }
            if (Formatting.IsNumber(Sms.Number) == false)
            {
                return SmsNumberStatuses.NoNumericalNumber;
            }
            // A correct number is exactly 11 digits starting with "09", for example "09000000000".
            // A 10-digit value fails here, and "08000000000" fails the prefix test.
            if (Sms.Number.Length != 11)
            {
                return SmsNumberStatuses.InvalidNumber;
            }
            if (Sms.Number.Substring(0, 2) != SmsManagment.m_cstrSmsAcceptedFirstNumber)
            {
                return SmsNumberStatuses.InvalidNumber;
            }
            return SmsNumberStatuses.CorrectNumber;
        }

        public static SmsNumberStatuses GetNumberStatus(int nSmsID)
        {
            // If the ID does not load, the constructor leaves a fresh entity, and its Number is
            // what gets checked.
            SmsManagment mngr = new SmsManagment(nSmsID);
            return mngr.GetNumberStatus();
        }

        public static SmsNumberStatuses GetNumberStatus(string strNumber)
        {
            // After this null-or-empty test the Length == 0 test cannot match; otherwise the
            // checks mirror the instance version.
            if (String.IsNullOrEmpty(strNumber))
            {
                return SmsNumberStatuses.EmptyNumber;
            }
            if (strNumber.Length == 0)
            {
                return SmsNumberStatuses.EmptyNumber;
            }
            if (Formatting.IsNumber(strNumber) == false)
            {
                return SmsNumberStatuses.NoNumericalNumber;
            }
            if (strNumber.Length != 11)
            {
                return SmsNumberStatuses.InvalidNumber;
            }
            if (strNumber.Substring(0, 2) != SmsManagment.m_cstrSmsAcceptedFirstNumber)
            {
                return SmsNumberStatuses.InvalidNumber;
            }
            return SmsNumberStatuses.CorrectNumber;
        }

        public static SmsCounts GetSmsCount()
        {
            // فراخواني متدها
            DataBaseEx dataBase = new DataBaseEx(MessagesTableName, DatabaseType, ConnectionString);
            // Counts come from the first row of SmsCount, not from MessagesTableName. That row
            // must supply the columns AllSms, ReadyToSendSms, SentSuccessfullySms and
            // SentFailedSms.
            string strCmd = "SELECT * FROM SmsCount;";
            dataBase.Command = strCmd;
            DataTable dataTable = dataBase.Execute();
            SmsCounts sc = new SmsCounts();
            sc.Total = Formatting.ToInt32(dataTable.Rows[0]["AllSms"]);
            sc.ReadyToSend = Formatting.ToInt32(dataTable.Rows[0]["ReadyToSendSms"]);
            sc.SentSuccessfully = Formatting.ToInt32(dataTable.Rows[0]["SentSuccessfullySms"]);
            sc.SentFailed = Formatting.ToInt32(dataTable.Rows[0]["SentFailedSms"]);
            return sc;
        }

        /// <summary>
        /// This maps each interaction status to a fixed Persian message for display. Any value
        /// without a case, including ones added to the enum later, falls through to the default
        /// text.
        /// </summary>
        public static string GetInteractionTitle(SmsInteractionStatuses statusInteraction)
        {
            // فراخواني متدها
            switch (statusInteraction)
            {
                case SmsInteractionStatuses.Successful:
                    return "ارسال پيام با موفقيت انجام شد";
                case SmsInteractionStatuses.Failed:
                    return "در ارسال پيام  خطا رخ داد";
                case SmsInteractionStatuses.BannedWord:
                    return "متن پيام شامل عبارات ممنوع است";
                case SmsInteractionStatuses.InvalidAuthentication:
                    return "سايت معتبر نمي باشد واحراز هويت شما انجام نشده است";
                case SmsInteractionStatuses.NoCredit:
                    return "اعتبار الکترونيک در سايت  کافي نمي باشد";
                case SmsInteractionStatuses.DialyLimit:
                    return "حد مجاز ارسال روزانه پر شده است";
                case SmsInteractionStatuses.SendLimit:
                    return "حد مجاز تعداد ارسال پيام تزېک حرفي به يک گيرنده سپري شده است";
                case SmsInteractionStatuses.InvalidNumber:
                    return "شماره گيرنده پيام نامعتبر است";
                case SmsInteractionStatuses.SystemDisabled:
                    return "سيستم ارسال پيام سايت غيرفعال مي باشد";
                case SmsInteractionStatuses.NumberIsPublic:
                    return "شماره فرستنده پيام(شماره خط سيستم) عمومي است";
                case SmsInteractionStatuses.NoInternetConnection:
                    return "خطا در برقراري با اينترنت و انجام عمليات";
                case SmsInteractionStatuses.InvalidSmsID:
                    return "پيمکي با کد شناسايي داده شده يافت نشد";
                case SmsInteractionStatuses.AlreadySent:
                    return "پيام موردنظر قبلاً ارسال شده است";
                case SmsInteractionStatuses.EmptyNumber:
                    return "شماره ارسال کننده پيام تنظيم نشده است";
                case SmsInteractionStatuses.EmptyUN:
                    return "نام کاربري سايت ارسال کننده تنظيم نشده است";
                case SmsInteractionStatuses.EmptyPW:
                    return "کلمه عبور سايت ارسال کننده تنظيم نشده است";
                case SmsInteractionStatuses.InsufficientToSend:
                    return "قادر به ارسال پيام نمي باشيد. تعداد پيام هاي موجود کمتر از تعداد پيام هاي ارسال شده است";
                default:
                    return "وضعيت ارتباط نامشخص است";
            }
        }
    }
}

using System;
using Bradaren.Bridadex;

namespace Bradaren
{   
    /// <summary>
    /// SmsStatus manage Sms sending and receiving status
    /// </summary>
    class SmsStatus
    {
        /// <summary>
        /// Holds only the overall result when no send succeeded; ReceiveID and StatusID are filled
        /// only on success.
        /// </summary>
        public SmsInteractionStatuses SmsInteractionStatus;
        public long [] ReceiveID;
        public byte [] StatusID;

        /// <summary>
        /// Constructor initializes an instance of SmsStatus class
        /// </summary>
        public SmsStatus()
        {

        }
    }

    /// <summary>
    /// SmsInteraction do the Sms sending and receiving status
    /// </summary>
    class SmsInteraction
    {
        SmsPanelTypes m_PanelType;
        string m_strUsername;
        string m_strPassword;
        string m_strSmsCenterNumber;
        long m_nSmsID;

        /// <summary>
        /// Get and set SmsID property
        /// </summary>
        public long SmsID
        {
            get { return this.m_nSmsID; }
            set { this.m_nSmsID = value; }
        }

        /// <summary>
        /// Get and set LineNumber property
        /// </summary>
        public string LineNumber
        {
            get { return this.m_strSmsCenterNumber; }
            set { this.m_strSmsCenterNumber = value; }
        }

        /// <summary>
        /// Get and set Password property
        /// </summary>
        public string Password
        {
            get { return this.m_strPassword; }
            set { this.m_strPassword = value; }
        }

        /// <summary>
        /// Get and set Username property
        /// </summary>
        public string Username
        {
            get { return this.m_strUsername; }
            set { this.m_strUsername = value; }
        }

        /// <summary>
        /// Get and set PanelType property
        /// </summary>
        public SmsPanelTypes PanelType
        {
            get { return this.m_PanelType; }
            set 
            {
                this.m_PanelType = value;
            }
        }

        /// <summary>
        /// Constructor initializes an instance of SmsInteraction class
        /// </summary>
        public SmsInteraction()
        {
            // The old panel is the default.
            this.m_PanelType = SmsPanelTypes.OldPanel;
            this.m_strUsername = "";
            this.m_strPassword = "";
            this.m_strSmsCenterNumber = "";
        }

        /// <summary>
        /// Constructor initializes an instance of SmsInteraction class
        /// </summary>
        /// <param name="strUsername">SmsCenter username</param>
        /// <param name="strPassword">SmsCenter password</param>
        /// <param name="strSmsCenterNumber">Number related to SmsCenter usename and password - for example SmsCenter number</param>
        /// <param name="panelType">Which panel is used for Sms sending (old panel or new panel)</param>
        public SmsInteraction(string strUsername, string strPassword, string strSmsCenterNumber, SmsPanelTypes panelType)
        {
            this.Username = strUsername;
            this.Password = strPassword;
            this.LineNumber = strSmsCenterNumber;
            this.PanelType = panelType;
        }



        /// <summary>
        /// Send a single Sms
        /// </summary>
        /// <param name="strNumber">Sms number</param>
        /// <param name="strMessage">Sms Message</param>
        /// <param name="IsFlash">Is Sms Flash type</param>
        /// <returns>Sms sending status</returns>
        public SmsStatus SendMono(string strNumber, string strMessage, bool IsFlash)
        {
            long[] arrReceiveID = null;
            byte[] arrSmsStatus = null;

            // The services take an array of numbers, so the single number is wrapped in a
            // one-element array.
            string[] arrNumber = new string[] { strNumber };


            SmsStatus smsStatus = new SmsStatus();

            try
            {

                if (this.PanelType == SmsPanelTypes.NewPanel)
                {
                    Quavarel.SmsServiceEx.Send smsSender = new Quavarel.SmsServiceEx.Send();
                    smsSender.SendSms(this.Username, this.Password, arrNumber, this.LineNumber, strMessage, IsFlash, "", out arrReceiveID, out arrSmsStatus);
                }
                else
                {
                    Quavarel.SmsService.Send smsSender = new Quavarel.SmsService.Send();
                    smsSender.SendSms(this.Username, this.Password, arrNumber, this.LineNumber, strMessage, IsFlash, "", out arrReceiveID, out arrSmsStatus);
                }

               
                // Success is judged only by whether receive ids came back; the service's return
                // value is not looked at in this method.
                if (arrReceiveID != null)
                {
                    smsStatus.SmsInteractionStatus = SmsInteractionStatuses.Successful;
                    smsStatus.ReceiveID = arrReceiveID;
                    smsStatus.StatusID = arrSmsStatus;
                }
                else
                {
                    smsStatus.SmsInteractionStatus = SmsInteractionStatuses.Failed;
                }

                // Nothing is written to the database here, unlike SendManage.
                return smsStatus;
            }
            catch
            {
                smsStatus.SmsInteractionStatus = SmsInteractionStatuses.Failed;
                return smsStatus;
            }
        }

        /// <summary>
        /// Manage Sms sending - Save Sms info. in database, also send Sms
        /// </summary>
        /// <param name="nSmsID">Sms id</param>
        /// <param name="strUsername">SmsCenter username</param>
        /// <param name="strPassword">SmsCenter password</param>
        /// <param name="strSmsCenterNumber">Number related to SmsCenter usename and password - for example SmsCenter number</param>
        /// <param name="typePanel">Which panel is used for Sms sending (old panel or new panel)</param>
        /// <returns></returns>
        public static SmsStatus SendManage(int nSmsID, string strUsername, string strPassword, string strSmsCenterNumber, SmsPanelTypes typePanel)
        {
            SmsInteraction smsInteraction = new SmsInteraction(strUsername, strPassword, strSmsCenterNumber, typePanel);
            return smsInteraction.SendManage(nSmsID);
        }
        
        /// <summary>
        /// Manage Sms sending - Save Sms info. in database, also send Sms
        /// </summary>
        /// <param name="nSmsID">Sms ID</param>
        /// <returns>Sms sending status</returns>
        public SmsStatus SendManage(int nSmsID)
        {
            SmsStatus smsStatus = new SmsStatus();
            if (string.IsNullOrEmpty(this.Username))
            {
                smsStatus.SmsInteractionStatus = SmsInteractionStatuses.EmptyUN;
                return smsStatus;
            }
            if (string.IsNullOrEmpty(this.Password))
            {
                smsStatus.SmsInteractionStatus = SmsInteractionStatuses.EmptyPW;
                return smsStatus;
            }
            if (string.IsNullOrEmpty(this.LineNumber))
            {
                smsStatus.SmsInteractionStatus = SmsInteractionStatuses.EmptyNumber;
                return smsStatus;
            }
            
            if (nSmsID <= 0)
            {
                smsStatus.SmsInteractionStatus = SmsInteractionStatuses.InvalidSmsID;
                return smsStatus;
            }

            SmsManagment smng = new SmsManagment(nSmsID);
            // An ID of 0 after loading means no stored message matched nSmsID.
            if (smng.Sms.ID == 0)
            {
                smsStatus.SmsInteractionStatus = SmsInteractionStatuses.InvalidSmsID;
                return smsStatus;
            }

            // A message already marked as sent is never sent again, which stops repeat sends when
            // this is called more than once.
            if (smng.Sms.StatusID == SmsSendStatuses.SentSuccessfully)
            {
                smsStatus.SmsInteractionStatus = SmsInteractionStatuses.AlreadySent;
                return smsStatus;
            }


        
            string[] arrNumber = new string[] { "" };
            if (string.IsNullOrEmpty(smng.Sms.Number))
            {
                smsStatus.SmsInteractionStatus = SmsInteractionStatuses.InvalidSmsID;
                return smsStatus;
            }
            // Bulk messages keep their numbers in one string separated by '|'; digits are turned
            // from Persian to Latin before the number is split or sent.
            if (smng.Sms.IsBulkSending)
                arrNumber = Formatting.FromPersianDigit(smng.Sms.Number).Split('|');
            else
                arrNumber[0] = Formatting.FromPersianDigit(smng.Sms.Number);
                      
            long[] arrReceiveID = null; 
            byte[] arrSmsStatus = null;
            
            
            try
            {
                int retValue = -1;

                if (this.PanelType == SmsPanelTypes.NewPanel)
                {
                    Quavarel.SmsServiceEx.Send smsSender = new Quavarel.SmsServiceEx.Send();
                    retValue = smsSender.SendSms(this.Username, this.Password, arrNumber, this.LineNumber, smng.Sms.Message, smng.Sms.IsFlash, "", out arrReceiveID, out arrSmsStatus);
                }
                else
                {
                    Quavarel.SmsService.Send smsSender = new Quavarel.SmsService.Send();
                    retValue = smsSender.SendSms(this.Username, this.Password, arrNumber, this.LineNumber, smng.Sms.Message, smng.Sms.IsFlash, "", out arrReceiveID, out arrSmsStatus);
                }

                // A non-null receive id array counts as success whatever retValue holds; only then
                // are the message and its result saved as sent.
                if (arrReceiveID != null)
                {
                    smsStatus.SmsInteractionStatus = SmsInteractionStatuses.Successful;
                    smsStatus.ReceiveID = arrReceiveID;
                    smsStatus.StatusID = arrSmsStatus;
                    

                    smng.Sms.StatusID = SmsSendStatuses.SentSuccessfully;
                    
                    smng.Sms.InteractionID = smsStatus.SmsInteractionStatus;
                    smng.EditSms();
                }
                else
                {
                    // The service's return code is mapped to a status only when no receive ids
                    // came back. Codes not listed here, including 1, leave the status at the
                    // default enum value while the message is still marked as failed.
                    switch (retValue)
                    {
                        case 0:
                            smsStatus.SmsInteractionStatus = SmsInteractionStatuses.InvalidAuthentication;
                            break;

                        case 2:
                            smsStatus.SmsInteractionStatus = SmsInteractionStatuses.NoCredit;
                            break;

                        case 3:
                            smsStatus.SmsInteractionStatus = SmsInteractionStatuses.DialyLimit;
                            break;

                        case 4:
                            smsStatus.SmsInteractionStatus = SmsInteractionStatuses.SendLimit;
                            break;

                        case 5:
                            smsStatus.SmsInteractionStatus = SmsInteractionStatuses.InvalidNumber;
                            break;

                        case 6:
                            smsStatus.SmsInteractionStatus = SmsInteractionStatuses.SystemDisabled;
                            break;

                        case 7:
                            smsStatus.SmsInteractionStatus = SmsInteractionStatuses.BannedWord;
                            break;

                        case 8:
                            smsStatus.SmsInteractionStatus = SmsInteractionStatuses.InsufficientToSend;
                            break;

                        case 9:
                            smsStatus.SmsInteractionStatus = SmsInteractionStatuses.NumberIsPublic;
                            break;

                        case 10:
                            smsStatus.SmsInteractionStatus = SmsInteractionStatuses.Failed;
                            break;
                    }
                    smng.Sms.StatusID = SmsSendStatuses.SentFailed;
                    smng.Sms.InteractionID = smsStatus.SmsInteractionStatus;
                    smng.EditSms();
                }

                return smsStatus;
            }
            catch
            {
                smsStatus.SmsInteractionStatus = SmsInteractionStatuses.Failed;
                smng.Sms.StatusID = SmsSendStatuses.SentFailed;
                smng.Sms.InteractionID = smsStatus.SmsInteractionStatus; 
                smng.EditSms();
                
                return smsStatus;
            }
            
        }

        /// <summary>
        /// Get Sms sending credit
        /// </summary>
        /// <param name="strUsername">SmsCenter username</param>
        /// <param name="strPassword">SmsCenter password</param>
        /// <param name="typePanel">Which panel is used for Sms sending (old panel or new panel)</param>
        /// <returns></returns>
        public static double GetCredit(string strUsername, string strPassword, SmsPanelTypes typePanel)
        {
            SmsInteraction smsInteraction = new SmsInteraction(strUsername, strPassword, "",typePanel);
            return smsInteraction.GetCredit();
        }


        /// <summary>
        /// Get Sms sending credit
        /// </summary>
        /// <returns>Credit of Sms sending</returns>
        public double GetCredit()
        {
            // Credit is only read from the new panel; for the old panel -1 is returned without any
            // call.
            if (this.PanelType == SmsPanelTypes.OldPanel)
                return -1;

            Quavarel.SmsServiceEx.Send smsSender = new Quavarel.SmsServiceEx.Send();
            return smsSender.GetCredit(this.Username, this.Password);
        }

        /// <summary>
        /// Return count of SMS messages
        /// </summary>
        /// <param name="strUsername">SmsCenter username</param>
        /// <param name="strPassword">SmsCenter password</param>
        /// <param name="IsRead">Does SMS message read</param>
        /// <param name="typePanel">Which panel is used for Sms sending (old panel or new panel)</param>
        /// <returns></returns>
        public static int GetInboxCount(string strUsername, string strPassword, bool IsRead, SmsPanelTypes typePanel)
        {
            SmsInteraction smsInteraction = new SmsInteraction(strUsername, strPassword, "", typePanel);
            return smsInteraction.GetInboxCount(IsRead);
        }


        /// <summary>
        /// Return count of SMS messages
        /// </summary>
        /// <param name="IsRead">Does SMS message read</param>
        /// <returns> Count of SMS message </returns>
        public int GetInboxCount(bool IsRead)
        {
            // Always calls the new panel service, whatever PanelType is set to.
            Quavarel.SmsServiceEx.Send smsSender = new Quavarel.SmsServiceEx.Send();
            return smsSender.GetInboxCount(Username, Password, IsRead);
        }


        /// <summary>
        /// Return messages type MessagesBL object, it contains sms messages
        /// </summary>
        /// <param name="strUsername">SmsCenter username</param>
        /// <param name="strPassword">SmsCenter password</param>
        /// <param name="strLineNumber">LineNumber to receive sms</param>
        /// <param name="typePanel">Which panel is used for Sms sending (old panel or new panel)</param>
        /// <returns> sms messages blong to the type MessagesBL </returns>
        public static Quavarel.SmsServiceEx.MessagesBL[] GetMessages(string strUsername, string strPassword, string strLineNumber, SmsPanelTypes typePanel)
        {
            SmsInteraction smsInteraction = new SmsInteraction(strUsername, strPassword, strLineNumber, typePanel);
            return smsInteraction.GetMessages();
        }

        /// <summary>
        /// Return messages type MessagesBL object, it contains sms messages
        /// </summary>
        /// <returns> sms messages blong to the type MessagesBL </returns>
        public Quavarel.SmsServiceEx.MessagesBL[] GetMessages()
        {
            Quavarel.SmsServiceEx.Send smsSender = new Quavarel.SmsServiceEx.Send();
            // Reads through the new panel only and asks for at most 20 messages from offset 0; -1
            // is passed as given.
            return smsSender.getMessages(Username, Password, -1, LineNumber, 0, 20);
        }

    }
}

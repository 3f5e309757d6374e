using Bradaren.Bridadex;

namespace Bradaren
{
    /// <summary>
    /// SmsCounts manage and specifies count of sms
    /// </summary>
    public class SmsCounts
    {
        public int SentSuccessfully;
        public int SentFailed;
        public int ReadyToSend;
        public int Total;
        /// <summary>
        /// Only holds totals; nothing here keeps Total equal to the sum of the other counts.
        /// </summary>
        public int Unknwon;
        
        /// <summary>
        /// Constructor initializes an instance of SmsCounts class
        /// </summary>
        public SmsCounts()
        {
        }
    }

    /// <summary>
    /// SmsEntity manage entity of Sms
    /// </summary>
    public class SmsEntity
    {
        public int ID;
        public int DeliveryStatusID;
        public int GroupID;
        public int MessageTypeID;

        /// <summary>
        /// Checked by SendManage so that a message already sent successfully is not sent again.
        /// </summary>
        public SmsSendStatuses StatusID;
        
        public SmsInteractionStatuses InteractionID;
        public SmsInteractionType InteractionTypeID;
        
        public int ReceiveID;
        /// <summary>
        /// For a bulk message this holds several numbers separated by '|'.
        /// </summary>
        public string Number;
        public string Message;
        public string Description;

        public bool Active;
        public bool IsFlash;
        public bool IsBulkSending;

        public PersianDateTime SendDateTime;
        public PersianDateTime DeliveryDateTime;
        public PersianDateTime CreateDateTime;

        public int AudienceID;
        public AudienceTypes AudienceTypeID;

        /// <summary>
        /// Get Sms status in string format
        /// </summary>
        public string Status
        {
            // Any status other than the three listed gives an empty string.
            get 
            {
                switch (this.StatusID)
                {
                    case SmsSendStatuses.ReadyToSend:
                        return Bradaren.Bridadex.IndicBase.Resources.F100006_S050;

                    case SmsSendStatuses.SentFailed:
                        return Bradaren.Bridadex.IndicBase.Resources.F100006_S051;

                    case SmsSendStatuses.SentSuccessfully:
                        return Bradaren.Bridadex.IndicBase.Resources.F100006_S052;
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Constructor initializes an instance of SmsEntity class
        /// </summary>
        public SmsEntity()
        {            
            // Text fields start empty rather than null, so string checks and saves on a new entity
            // do not meet null.
            this.Number = "";
            this.Message = "";
            this.Description = "";
            this.SendDateTime = new PersianDateTime();
            this.DeliveryDateTime = new PersianDateTime();
            this.CreateDateTime = new PersianDateTime();
        }
    }

    /// <summary>
    /// SmsParts manage relations of sms such as SmsCount,RemainChars,TotalChars
    /// </summary>
    public class SmsParts
    {
        public int SmsCount;
        public int RemainChars;
        public int TotalChars;
                
        /// <summary>
        /// Constructor initializes an instance of SmsParts class
        /// </summary>
        public SmsParts()
        {
                        
        }
    }
}

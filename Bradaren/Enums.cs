namespace Bradaren
{
    /// <summary>
    /// The database kinds that DataBaseEx and the AppParameters classes tell apart; stored in the
    /// registry as a DWORD.
    /// </summary>
    public enum DatabaseTypes
    {
        Unknown = 0,
        Access,
        SQLServer,
        Oracle
    }

    /// <summary>
    /// The SMS panel that the panel settings belong to; stored in the registry as a number.
    /// </summary>
    public enum SmsPanelTypes
    {
        Unknown = 0,
        OldPanel,
        NewPanel
    }

    /// <summary>
    /// The kind of one block of an educator's day in EduWorkTimeManagment.GetHours.
    /// </summary>
    public enum HourTypes
    {
        Work = 0,
        Rest
    }

    /// <summary>
    /// The rest that an educator's day holds: none, or a one- or two-hour block.
    /// </summary>
    public enum EducatorWorkTimeRestTypes
    {
        NoRest = 0,
        OneHour,
        TwoHour
    }

    /// <summary>
    /// Where an SMS stands; stored in the StatusID column of the messages.
    /// </summary>
    public enum SmsSendStatuses
    {
        None = 0,
        ReadyToSend,
        SentFailed,
        SentSuccessfully
    }

    /// <summary>
    /// The outcome of a talk with the SMS panel; Unknown (0) is what a panel code that maps to
    /// none of the others leaves.
    /// </summary>
    public enum SmsInteractionStatuses
    {
        Unknown = 0,
        Successful,
        Failed,
        EmptyUN,
        EmptyPW,
        EmptyNumber,
        InvalidSmsID,
        AlreadySent,
        InvalidAuthentication,
        NoCredit,
        DialyLimit,
        SendLimit,
        InvalidNumber,
        SystemDisabled,
        BannedWord,
        InsufficientToSend,
        NumberIsPublic,
        NoInternetConnection
    }

    /// <summary>
    /// The kind of an SMS interaction; stored in the InteractionTypeID column.
    /// </summary>
    public enum SmsInteractionType
    {
    }

    /// <summary>
    /// The kind of an SMS's audience; stored in the AudienceTypeID column.
    /// </summary>
    public enum AudienceTypes
    {
    }
}

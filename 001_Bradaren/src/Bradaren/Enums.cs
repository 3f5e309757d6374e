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
}

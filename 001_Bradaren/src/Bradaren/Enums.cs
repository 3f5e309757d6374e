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
}

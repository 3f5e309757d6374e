namespace Bradaren
{
    /// <summary>
    /// The kind of the last error of a DataBaseEx.
    /// </summary>
    public enum Errors
    {
        None = 0
    }
}

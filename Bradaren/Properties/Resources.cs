namespace Bradaren.Properties
{
    /// <summary>
    /// The theory-session SQL of StudentTheoSessionManagment; @[...] marks are filled by the caller.
    /// </summary>
    internal static class Resources
    {
        internal static string StudentTheoSession_GetStudentTheoSession
        {
            get { return "SELECT * FROM @[TABLE_NAME] WHERE ID = @[ID]"; }
        }

        /// <summary>
        /// A bare condition: Delete adds the WHERE.
        /// </summary>
        internal static string StudentTheo_DeleteSession
        {
            get { return "ClassID = @[CLASS_ID] AND StudentID = @[STUDENT_ID]"; }
        }
    }
}

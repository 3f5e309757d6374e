namespace Bradaren.LMS
{
    /// <summary>
    /// This class is responsible for holding Session entity.
    /// </summary>
    public class SessionEntity
    {
        /// <summary>
        /// Get/Set entity ID
        /// </summary>
        public int ID;

        /// <summary>
        /// Get/Set client ID
        /// </summary>
        public int ClientID;

        /// <summary>
        /// Get/Set title
        /// </summary>
        public string Title;

        /// <summary>
        /// Get/Set description
        /// </summary>
        public string Description;

        /// <summary>
        /// Get/Set session type ID
        /// </summary>
        public int TypeID;

        /// <summary>
        /// Get/Set Course ID
        /// </summary>
        public int CourseID;

        /// <summary>
        /// Get/Set teacher ID
        /// </summary>
        public int TeacherID;

        /// <summary>
        /// Get/Set group headings
        /// </summary>
        public string Headings;

        /// <summary>
        /// Get/Set start date/time
        /// </summary>
        public PersianDateTime StartDateTime;

        /// <summary>
        /// Get/Set finish date/time
        /// </summary>
        public PersianDateTime FinishDateTime;

        /// <summary>
        /// Get/Set place ID 
        /// </summary>
        public int PlaceID;

        /// <summary>
        /// Get/Set Active Flag
        /// </summary>
        public bool Active;


        /// <summary>
        /// Default constructor
        /// </summary>
        public SessionEntity()
        {
            // Text fields start empty rather than null, so callers can read them without null
            // checks.
            Title = "";
            Description = "";            
            Headings = "";
            // Both dates start as default PersianDateTime instances so that they are never null.
            // The numeric IDs keep their default of zero.
            StartDateTime = new PersianDateTime();
            FinishDateTime = new PersianDateTime();
        }
    }
}

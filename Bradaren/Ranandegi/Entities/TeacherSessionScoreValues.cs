/*
 * Holds one teacher identifier, an integer count and six floating-point score values as plain
 * mutable properties, with no computation or validation of its own.
 */
namespace Bradaren.Ranandegi.Entities
{
    /// <summary>
    /// Summary description for TeacherSessionScoreValues
    /// </summary>
    public class TeacherSessionScoreValues
    {
        /// <summary>
        /// Count and TeacherID start at 0 and every score at 0.0 until a caller sets them, so a new
        /// instance looks the same as one filled with zeros.
        /// </summary>
        private int m_nCount;
        private int m_nTeacherID;
        private double m_dblOverall;
        private double m_dblAbility;
        private double m_dblBehavior;
        private double m_dblPunctuality;
        private double m_dblVehicle;
        private double m_dblMiscWorks;

        /// <summary>
        /// Each property reads and writes its backing field directly. Any value, including negative
        /// or NaN, is stored unchanged, and nothing links Count to the score values.
        /// </summary>
        public int Count
        {
            get { return m_nCount; }
            set { m_nCount = value; }
        }
        public int TeacherID
        {
            get { return m_nTeacherID; }
            set { m_nTeacherID = value; }
        }
        public double Overall
        {
            get { return m_dblOverall; }
            set { m_dblOverall = value ; }
        }
        public double Ability
        {
            get{ return m_dblAbility; }
            set{ m_dblAbility = value; }
        }
        public double Behavior
        {
            get { return m_dblBehavior; }
            set { m_dblBehavior = value; }
        }
        public double Punctuality
        {
            get { return m_dblPunctuality; }
            set { m_dblPunctuality = value; }
        }
        public double Vehicle
        {
            get { return m_dblVehicle; }
            set { m_dblVehicle = value; }
        }
        public double MiscWorks
        {
            get { return m_dblMiscWorks; }
            set { m_dblMiscWorks = value; }
        }
    }
}

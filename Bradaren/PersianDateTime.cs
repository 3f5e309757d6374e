using System;
using System.Globalization;
using System.Text;

namespace Bradaren
{
    /// <summary>
    /// The parts of a PersianDateTime that DataBaseEx.AddField stores: Date as the int yyyymmdd,
    /// Time as the int hhmmss, every other part as the compact double yyyymmdd.hhmmss.
    /// </summary>
    public enum PersianDateTimeParts
    {
        Date = 0,
        Time,
        DateTime,
        CompactFormat,
        Long,
        DateOnly,
        All
    }

    /// <summary>
    /// A Persian (Solar Hijri) date and time. A new PersianDateTime() is empty: its compact forms
    /// are 0. The compact form is yyyymmdd.hhmmss, for example 13990101.123456.
    /// </summary>
    public class PersianDateTime
    {
        private static readonly PersianCalendar m_calendar = new PersianCalendar();

        private int m_nYear, m_nMonth, m_nDay, m_nHour, m_nMinute, m_nSecond;

        public PersianDateTime()
        {
        }

        public PersianDateTime(DateTime dtValue)
        {
            m_nYear = m_calendar.GetYear(dtValue);
            m_nMonth = m_calendar.GetMonth(dtValue);
            m_nDay = m_calendar.GetDayOfMonth(dtValue);
            m_nHour = dtValue.Hour;
            m_nMinute = dtValue.Minute;
            m_nSecond = dtValue.Second;
        }

        /// <summary>
        /// compactDate is yyyymmdd and compactTime hhmmss; a date that is not on the Persian
        /// calendar throws ArgumentOutOfRangeException, and 0 gives an empty date.
        /// </summary>
        public PersianDateTime(int compactDate, int compactTime)
        {
            Set(compactDate / 10000, compactDate / 100 % 100, compactDate % 100,
                compactTime / 10000, compactTime / 100 % 100, compactTime % 100);
        }

        public PersianDateTime(double compact)
            : this((int)Math.Floor(compact), (int)Math.Round((compact - Math.Floor(compact)) * 1000000))
        {
        }

        public PersianDateTime(object compact)
            : this(Convert.ToDouble(compact))
        {
        }

        /// <summary>
        /// Reads a date written as "Y/M/D" and a time written as "H/M/S"; digits may be Persian.
        /// Text that does not read throws.
        /// </summary>
        public PersianDateTime(string date, string time)
        {
            int[] arrDate = SplitParts(date);
            int[] arrTime = SplitParts(time);
            Set(arrDate[0], arrDate[1], arrDate[2], arrTime[0], arrTime[1], arrTime[2]);
        }

        public static PersianDateTime Now
        {
            get { return new PersianDateTime(System.DateTime.Now); }
        }

        public static PersianDateTime FromCompactFormat(double compact)
        {
            return new PersianDateTime(compact);
        }

        /// <summary>
        /// The date as yyyymmdd.
        /// </summary>
        public int Date
        {
            get { return ToCompactDate(); }
        }

        public int ToCompactDate()
        {
            return m_nYear * 10000 + m_nMonth * 100 + m_nDay;
        }

        public int ToCompactTime()
        {
            return m_nHour * 10000 + m_nMinute * 100 + m_nSecond;
        }

        public double ToCompact()
        {
            return ToCompactDate() + ToCompactTime() / 1000000.0;
        }

        /// <summary>
        /// The Gregorian date and time of this Persian date; an empty date throws.
        /// </summary>
        public DateTime ToDateTime()
        {
            return m_calendar.ToDateTime(m_nYear, m_nMonth, m_nDay, m_nHour, m_nMinute, m_nSecond, 0);
        }

        /// <summary>
        /// Letters of the format stand for a part: Y or y the year, M the month, D or d the day, h
        /// the hour, m the minute. A run of one letter is the part padded with zeros to the run's
        /// length ("YYYY/MM/DD" gives 1403/03/24, "Y/M/D" 1403/3/24); other characters are copied.
        /// </summary>
        public string ToString(string format, bool bLatinDigits)
        {
            StringBuilder sbResult = new StringBuilder();
            for (int i = 0; i < format.Length; )
            {
                char chToken = format[i];
                int nRun = 1;
                while (i + nRun < format.Length && format[i + nRun] == chToken)
                    nRun++;

                int nValue;
                switch (chToken)
                {
                    case 'Y': case 'y': nValue = m_nYear; break;
                    case 'M': nValue = m_nMonth; break;
                    case 'D': case 'd': nValue = m_nDay; break;
                    case 'h': nValue = m_nHour; break;
                    case 'm': nValue = m_nMinute; break;
                    default: nValue = -1; break;
                }

                if (nValue < 0)
                    sbResult.Append(chToken, nRun);
                else
                    sbResult.Append(nValue.PutZeroTo(nRun));
                i += nRun;
            }

            return sbResult.ToString();
        }

        public static bool operator <(PersianDateTime pdtLeft, PersianDateTime pdtRight)
        {
            return pdtLeft.ToCompact() < pdtRight.ToCompact();
        }

        public static bool operator >(PersianDateTime pdtLeft, PersianDateTime pdtRight)
        {
            return pdtLeft.ToCompact() > pdtRight.ToCompact();
        }

        public static bool operator <=(PersianDateTime pdtLeft, PersianDateTime pdtRight)
        {
            return pdtLeft.ToCompact() <= pdtRight.ToCompact();
        }

        public static bool operator >=(PersianDateTime pdtLeft, PersianDateTime pdtRight)
        {
            return pdtLeft.ToCompact() >= pdtRight.ToCompact();
        }

        private void Set(int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSecond)
        {
            m_nYear = nYear;
            m_nMonth = nMonth;
            m_nDay = nDay;
            m_nHour = nHour;
            m_nMinute = nMinute;
            m_nSecond = nSecond;

            // Only an empty date is let through unchecked; ToDateTime throws for any other date
            // or time that the Persian calendar does not hold.
            if (ToCompactDate() != 0 || ToCompactTime() != 0)
                ToDateTime();
        }

        private static int[] SplitParts(string strText)
        {
            string[] arrParts = Formatting.FromPersianDigit(strText).Split('/');
            if (arrParts.Length != 3)
                throw new FormatException(strText);
            return new int[] { int.Parse(arrParts[0]), int.Parse(arrParts[1]), int.Parse(arrParts[2]) };
        }
    }
}

/*
 * Adds DataRow extension methods that read one column as an int, long, byte, bool, double, string
 * or PersianDateTime. Each returns the caller's default for a null row and catches every
 * exception, such as a missing column or a failed conversion. Before converting, the integer,
 * byte, bool and date readers pass the text through Formatting.FromPersianLiteral. The integer,
 * byte and date readers also strip comma separators.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace Bradaren
{
    public static class MetaData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ToInt32(this DataRow dtRow, string strColName, int iDefValue = 0)
        {
            try
            {
                if (dtRow == null)
                {
                    return iDefValue;
                }

                // Removes the ASCII comma, the Arabic thousands separator and the Arabic comma, so
                // 1,250 converts to 1250. Text like 12.5 fails Convert.ToInt32 and yields
                // iDefValue.
                return Convert.ToInt32(Formatting.FromPersianLiteral(dtRow[strColName].ToString()).Replace(",", "").Replace("٬", "").Replace("،", ""));
            }
            catch
            {
                return iDefValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long ToInt64(this DataRow dtRow, string strColName, long iDefValue = 0)
        {
            try
            {
                if (dtRow == null)
                {
                    return iDefValue;
                }

                return Convert.ToInt64(Formatting.FromPersianLiteral(dtRow[strColName].ToString()).Replace(",", "").Replace("٬", "").Replace("،", ""));
            }
            catch
            {
                return iDefValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte ToByte(this DataRow dtRow, string strColName, byte byteDefValue = 0)
        {
            try
            {
                if (dtRow == null)
                {
                    return byteDefValue;
                }

                // Also removes dots, so 2.5 becomes 25. Values above 255 overflow Convert.ToByte
                // and return byteDefValue.
                return Convert.ToByte(Formatting.FromPersianLiteral(dtRow[strColName].ToString()).Replace(",", "").Replace("٬", "").Replace("،", "").Replace(".", ""));
            }
            catch
            {
                return byteDefValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ToBoolean(this DataRow dtRow, string strColName, bool bDefVale = false)
        {
            try
            {
                if (dtRow == null)
                {
                    return bDefVale;
                }

                // The text is upper-cased before FromPersianLiteral. Only TRUE, YES, ON and 1 give
                // true. Any other text, including the empty string from a DBNull cell, gives false
                // rather than bDefVale.
                switch (Formatting.FromPersianLiteral(dtRow[strColName].ToString().ToUpper()))
                {
                    case "TRUE":
                    case "YES":
                    case "ON":
                    case "1":
                        return true;

                    default:
                        return false;
                }
            }
            catch
            {
                return bDefVale;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToDouble(this DataRow dtRow, string strColName, double dDefValue = 0)
        {
            try
            {
                if (dtRow == null)
                {
                    return dDefValue;
                }

                return Convert.ToDouble(dtRow[strColName]);
            }
            catch
            {
                return dDefValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToString(this DataRow dtRow, string strColName, string strDefValue = "")
        {
            try
            {
                if (dtRow == null)
                {
                    return strDefValue;
                }

                // A DBNull cell gives the empty string, not strDefValue. Only a null row or a
                // missing column gives the default.
                return dtRow[strColName].ToString();
            }
            catch
            {
                return strDefValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PersianDateTime ToPersianDateTime(this DataRow dtRow, string strColName)
        {
            try
            {
                if (dtRow == null)
                {
                    return new PersianDateTime();
                }

                // Strips the same separators as ToInt32, then parses the result as a double for
                // FromCompactFormat. Any failure gives a fresh PersianDateTime.
                return PersianDateTime.FromCompactFormat(double.Parse(Formatting.FromPersianLiteral(dtRow[strColName].ToString()).Replace(",", "").Replace("٬", "").Replace("،", "")));
            }
            catch
            {
                return new PersianDateTime();
            }
        }
    }
}

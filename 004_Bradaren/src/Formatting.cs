using System;
using Bradaren;

namespace Bradaren
{
    public static class Formatting
    {
        public static int Version()
        {
            return 131000;
        }

        #region "String Manipulating"
        private static bool m_bSuppressMemoryCheck = true;
        private static bool IsAllocMem64 = true;


        /// <summary>
        /// converts english digits to persian digits
        /// </summary>
        /// <returns> Persian string </returns>
        public static string ToPersianDigit(this string strText)
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");

            strText = strText.Replace("0", "۰");
            strText = strText.Replace("1", "۱");
            strText = strText.Replace("2", "۲");
            strText = strText.Replace("3", "۳");
            strText = strText.Replace("4", "۴");
            strText = strText.Replace("5", "۵");
            strText = strText.Replace("6", "۶");
            strText = strText.Replace("7", "۷");
            strText = strText.Replace("8", "۸");
            strText = strText.Replace("9", "۹");

            return strText;
        }

        /// <summary>
        /// converts persian digits to english digits
        /// </summary>
        public static string FromPersianDigit(this string strText)
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");

            strText = strText.Replace("۰", "0");
            strText = strText.Replace("۱", "1");
            strText = strText.Replace("۲", "2");
            strText = strText.Replace("۳", "3");
            strText = strText.Replace("۴", "4");
            strText = strText.Replace("۵", "5");
            strText = strText.Replace("۶", "6");
            strText = strText.Replace("۷", "7");
            strText = strText.Replace("۸", "8");
            strText = strText.Replace("۹", "9");

            strText = strText.Replace("٤", "4");
            strText = strText.Replace("٥", "5");
            strText = strText.Replace("٦", "6");

            return strText;
        }

        /// <summary>
        /// Makes "safe" entered string by user.
        /// </summary>
        /// <param name="iTruncateLength">Truncates string by a specific length</param>
        public static string MakeSafe(this string strText, int iTruncateLength = -1)
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");

            strText = strText.Trim();
            strText = strText.Replace('ی', 'ي');
            strText = strText.Replace('ک', 'ك');
            strText = strText.Replace("'", "");
            strText = strText.Replace("\"", "");
            strText = strText.Replace("--", "");
            strText = strText.Replace(";", "");

            if (iTruncateLength == -1)
                iTruncateLength = strText.Length;

            return strText.Substring(0, strText.Length <= iTruncateLength ? strText.Length : iTruncateLength).Trim();
        }

        #endregion

        #region "Typing Conversions"
        public static int ToInt32(this string strText)
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");

            if (string.IsNullOrEmpty(strText))
                return 0;
            if (!IsNumber(strText))
                return 0;
            try
            {
                return Convert.ToInt32(strText);
            }
            catch
            {
                return 0;
            }
        }


        public static int ToInt32(this object objValue)
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");
            try
            {
                return Convert.ToInt32(objValue);
            }
            catch
            {
                return 0;
            }
        }

        public static bool? ToBoolean(this object objValue)
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");
            try
            {
                return (Convert.ToBoolean(objValue));
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region "String Validations"
        public static bool IsNumber(this string strText)
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");

            for (int i = 0; i < strText.Length; i++)
            {
                if (!char.IsNumber(strText, i))
                    return false;
            }
            return true;
        }

        public static int CountOf(this string strText, char charToCount)
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");

            int count = 0;
            for (int i = 0; i < strText.Length; i++)
            {
                if (strText[i].Equals(charToCount))
                    count++;
            }

            return count;
        }

        public static string RemoveNonDigitChars(this string strText)
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");

            string strResult = "";

            for (int i = 0; i < strText.Length; i++)
            {
                if (char.IsNumber(strText, i))
                    strResult += strText[i];
            }

            return strResult;
        }

        public static string Encrypt(this string strText, string strKey = "")
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");

            Cryptography crypto = new Cryptography(strKey);
            return crypto.Encrypt(strText);
        }

        public static string Decrypt(this string strText, string strKey = "")
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");

            Cryptography crypto = new Cryptography(strKey);
            return crypto.Decrypt(strText);
        }

        public static bool PerformReqularExpression(this string strText, string strRegExpression)
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");

            System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(strRegExpression);
            System.Text.RegularExpressions.Match match = regEx.Match(strText);

            if (match.Success)
                return true;
            return false;
        }

        public static bool HasHTMLTags(this string strText)
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");

            string[] tags = new string[] {"html", "body", "head", "title", "p", "div", "meta", "script", "link", "object",
                                          "table", "tr", "td", "a", "img", "span", "br" };

            strText = strText.ToLower();

            string tagOpen = "";

            for (int i = 0; i < tags.Length; i++)
            {
                tagOpen = "<" + tags[i];
                if (strText.IndexOf(tagOpen) >= 0)
                    return true;
                tagOpen = "</" + tags[i];
                if (strText.IndexOf(tagOpen) >= 0)
                    return true;
            }

            return false;
        }

        public static bool IsSafe(this string strText)
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");

            string[] invalidKeys = new string[] {"delete", "select", "insert", "update", "set", "values", "value", "view", "into",
                                                 "drop", "table", "create", "backup", "secuity", "sp_", "exists",
                                                 "begin", "end", "transaction", "while", "commit",
                                                 "database", "function", "storedprocedure", "library","trigger", "execute", "@@", "invoke", "join",
                                                 "master", "rename", "query", "#", "[", "]", ";", " and ", " or ", " nor ", "^", "--", "!", "'", "\"", "<", ">", "</", "/>"
                                                };

            string tempKey = "";
            strText = strText.ToLower();
            foreach (string invalidKey in invalidKeys)
            {
                tempKey = invalidKey.ToLower();
                if (strText.IndexOf(tempKey) >= 0)
                    return false;
            }
            return true;
        }

        public static string FormatEx(this string strText, string strFormat)
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");

            if (string.IsNullOrEmpty(strText))
                return "";
            if (string.IsNullOrEmpty(strFormat))
                return "";

            string Final = "";

            int iTextPos = 0;

            for (int iFormatPos = 0; iFormatPos < strFormat.Length; iFormatPos++)
            {
                if (strFormat.Substring(iFormatPos, 1) == "_")
                {
                    Final += strText.Substring(iTextPos++, 1);
                }
                else
                {
                    Final += strFormat.Substring(iFormatPos, 1);
                }
            }
            return Final;
        }
        #endregion

        #region "Specific Applications"
        public static int CharCount(this string strText, char chChar)
        {
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Formatting: Invalid Operation: SSL Error. Invalid allocated memory");

            int cc = 0;

            for (int i = 0; i < strText.Length; i++)
            {
                if (strText[i] == chChar)
                    cc++;
            }

            return cc;
        }

        public static string PutZeroTo(this int nNumber, int nDigits)
        {
            string strResult = nNumber.ToString();
            int iDiffLen = (nDigits) - (strResult.ToString().Length);

            if (nDigits <= 0)
                return strResult;

            string strZeroString = "";

            for (int i = 0; i < iDiffLen; i++)
            {
                strZeroString += "0";
            }
            return strZeroString + strResult;
        }
        #endregion
    }
}

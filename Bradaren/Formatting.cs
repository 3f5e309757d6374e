/*
 * Provides static extension helpers for strings, objects, ArrayLists and DataTables: counting
 * characters, '#'-mask formatting, converting digits and letter forms between Persian or Arabic
 * and Latin, checking each character's script, stripping HTML, screening text against a word list,
 * and lenient conversions that return 0 or false instead of throwing. Many methods open with the
 * same guard, which throws InvalidOperationException only when m_bSuppressMemoryCheck is false and
 * AllocateMem has not recorded a valid allocation in IsAllocMem64, the one piece of state they
 * share. The numeric parsers clean their input and map digits through FromPersianDigit before
 * calling Convert, and the integer forms also check IsNumber first. The Literal methods chain the
 * digit mapping and the letter mapping. Some string methods return "" for null or empty input
 * while others throw on null.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;

namespace Bradaren
{
    public static class Formatting
    {
        /// <summary>
        /// Holds the outcome of the last AllocateMem call and starts false. The guards read it only
        /// when m_bSuppressMemoryCheck is false.
        /// </summary>
        private static bool IsAllocMem64;
        /// <summary>
        /// When true, every allocation guard is skipped and IsAllocMem64 has no effect. It starts
        /// true and nothing in this class assigns it, so as the code stands no guard throws.
        /// </summary>
        private static bool m_bSuppressMemoryCheck = true;

        /// <summary>
        /// Stores and returns whether the given allocator reports a valid allocation through
        /// StateSegment.ValidAllocate. A null argument resets the flag to false rather than
        /// throwing, so a later call with null undoes an earlier successful one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AllocateMem(MemoryMan64 Mem64)
        {
            if (Mem64 == null)
            {
                IsAllocMem64 = false;
                return false;
            }

            if (Mem64.StateSegment.ValidAllocate)
            {
                IsAllocMem64 = true;
            }
            else
            {
                IsAllocMem64 = false;
            }

            return IsAllocMem64;
        }

        #region Counting

        /// <summary>
        /// Counts exact matches of chChar in one linear scan. The comparison is ordinal, so 'a'
        /// does not match 'A'. For "a,b,,c" and ',' the result is 3. A null strText throws
        /// NullReferenceException when Length is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CharCount(this string strText, char chChar)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.CharCount()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            int totCount = 0;

            for (int ii = 0; ii < strText.Length; ii++)
            {
                if (strText[ii] == chChar)
                    totCount += 1;
            }

            return totCount;
        }

        /// <summary>
        /// Gives the same count as CharCount, because char.Equals compares the same way as ==. The
        /// two can be used interchangeably.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CountOf(this string strText, char charToCount)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new System.InvalidOperationException("Bradaren.Formatting.CountOf()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            int totalCount = 0;
            for (int i = 0; i < strText.Length; i++)
            {
                if (strText[i].Equals(charToCount))
                    totalCount += 1;
            }

            return totalCount;
        }

        #endregion

        #region Encryption

        /// <summary>
        /// Builds a new Cryptography object from the key on every call and returns its Decrypt
        /// result. No instance is cached, so nothing is shared between calls. Encrypt below follows
        /// the same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Decrypt(this String strText, string strKey = "")
        {
            Cryptography crypt = new Cryptography(strKey);
            return crypt.Decrypt(strText);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Encrypt(this string strText, string strKey = "")
        {
            Cryptography crypt = new Cryptography(strKey);
            return crypt.Encrypt(strText);
        }
        #endregion

        /// <summary>
        /// Fills a mask. Each '#' in strFormat takes the next character of strText, and every other
        /// format character is copied as is, so "12345" with "##-###" gives "12-345". When strText
        /// runs out, Substring throws, the catch adds a space and strIndex stays put, so "12" with
        /// "##-###" gives "12-   ". Characters of strText beyond the number of '#' marks are
        /// dropped. If either argument is null or empty, the result is "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatEx(this string strText, string strFormat)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.FormatEx()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            if (string.IsNullOrEmpty(strText))
            {
                return "";
            }

            if (string.IsNullOrEmpty(strFormat))
            {
                return "";
            }

            string retValue = "";
            int strIndex = 0;
            for (int i = 0; i < strFormat.Length; i++)
            {
                if (strFormat.Substring(i, 1) == "#")
                {
                    try
                    {
                        retValue += strText.Substring(strIndex, 1); //in case of overflow
                        strIndex++;
                    }
                    catch
                    {
                        retValue += " ";
                    }
                }
                else
                {
                    retValue += strFormat.Substring(i, 1);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Joins each element's ToString result with strSep between elements but not after the last
        /// one, so ["a", 1, 2.5] with ", " gives "a, 1, 2.5". A null or empty list gives "". Each
        /// element must be non-null, because its ToString is called directly. The call binds as
        /// list.ToString(sep), and the parameterless object.ToString is unaffected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToString(this ArrayList array, string strSep)
        {
            if ((array == null) || (array.Count <= 0))
                return string.Empty;

            string retValue = "";
            for (int i = 0; i < array.Count; i++)
            {
                retValue += array[i].ToString();
                if (i < array.Count - 1)
                {
                    retValue += strSep;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Maps the Extended Arabic-Indic digits used in Persian (first block) and the Arabic-Indic
        /// digits (second block) to ASCII 0–9 and leaves every other character alone. Calls with a
        /// single argument, as in ToInt32 and FromPersianLiteral, bind to this overload rather than
        /// to the one with the optional replaceExtra, because C# prefers the candidate that needs
        /// no default argument. Those callers therefore keep '%' and ','.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FromPersianDigit(this string strText)
        {
            if (!m_bSuppressMemoryCheck && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.FromPersianDigit()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            if (string.IsNullOrEmpty(strText))
            {
                return "";
            }

            strText = strText.Replace("۱", "1");
            strText = strText.Replace("۲", "2");
            strText = strText.Replace("۳", "3");
            strText = strText.Replace("۴", "4");
            strText = strText.Replace("۵", "5");
            strText = strText.Replace("۶", "6");
            strText = strText.Replace("۷", "7");
            strText = strText.Replace("۸", "8");
            strText = strText.Replace("۹", "9");
            strText = strText.Replace("۰", "0");

            strText = strText.Replace("١", "1");
            strText = strText.Replace("٢", "2");
            strText = strText.Replace("٣", "3");
            strText = strText.Replace("٤", "4");
            strText = strText.Replace("٥", "5");
            strText = strText.Replace("٦", "6");
            strText = strText.Replace("٧", "7");
            strText = strText.Replace("٨", "8");
            strText = strText.Replace("٩", "9");
            strText = strText.Replace("٠", "0");

            return strText;
        }

        /// <summary>
        /// Converts Persian yeh and keheh to the Arabic yeh and kaf code points, the reverse of
        /// ToPersianLetter. The text is trimmed, cut to at most iTruncateLength characters, then
        /// trimmed again, so spaces exposed by the cut are also removed: "  abc def " with 4 gives
        /// "abc". A value of -1 means no limit, and any other negative value makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FromPersianLetter(this string strText, int iTruncateLength = -1)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.FromPersianLetter()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            if (string.IsNullOrEmpty(strText))
            {
                return "";
            }

            strText = strText.Trim();

            strText = strText.Replace('ی', 'ي');
            strText = strText.Replace('ک', 'ك');

            if (iTruncateLength == -1)
            {
                iTruncateLength = strText.Length;
            }

            return strText.Substring(0, strText.Length <= iTruncateLength ? strText.Length : iTruncateLength).Trim();
        }

        /// <summary>
        /// Applies the digit mapping and then the letter mapping. FromPersianLetter is called with
        /// -1, so the result is not truncated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FromPersianLiteral(this string strText, int iTruncateLength = -1)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.FromPersianLiteral()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            if (string.IsNullOrEmpty(strText))
            {
                return "";
            }

            strText = FromPersianDigit(strText);
            strText = FromPersianLetter(strText, -1);

            return strText;
        }

        /// <summary>
        /// Returns true as soon as any listed name follows "&lt;" or "/" in the lowercased text.
        /// Because this is a plain substring test, names at the start of longer words also match:
        /// "&lt;abbr" hits "&lt;a", and "a/b" counts through "/b". Null text throws at ToLower.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasHTMLTags(this string strText)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.HasHTMLTags()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            string[] aryTags = new string[] {
				"a", "p", "div", "img", "font", "b", "i", "u", "table", "tr", "td",
				"href", "span", "align", "dir", "width", "height", "style", "px", "http:", "body"
			};
            strText = strText.ToLower();
            for (int i = 0; i <= aryTags.Length - 1; i++)
            {
                string strTag = "<" + aryTags[i];
                // Each tag is tried with both a "<" prefix and a "/" prefix, anywhere in the text.
                if (strText.IndexOf(strTag) >= 0)
                    return true;
                strTag = "/" + aryTags[i];
                if ((strText.IndexOf(strTag) >= 0))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the visible text with one line per kept input line, each ending in "\n". Tabs
        /// and carriage returns are removed, lines are trimmed and blank lines are dropped, so
        /// "&lt;p&gt;Hi&lt;/p&gt;\r\n\r\n&lt;b&gt;x&lt;/b&gt;" gives "Hi\nx\n". Entities other than
        /// "&amp;nbsp;", such as "&amp;amp;", are left as written. Null input throws
        /// ArgumentNullException from Regex.Replace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string HtmlToPlainText(this string strHTML)
        {
            string strRet = "";
            char[] split = { '\n' };
            // Script blocks, in any case and across lines, are removed before the generic tag
            // pattern, so their bodies do not survive as text. "(.|\n)" lets a single tag span
            // lines. Non-breaking space entities and apostrophes are dropped, and the result is
            // then split into lines.
            string[] BlockItems = (Regex.Replace(Regex.Replace(strHTML, "<script.*?</script>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase), "<(.|\n)*?>", string.Empty, RegexOptions.Multiline)).Replace("&nbsp;", "").Replace("\'", "").Split(split);
            string strTemp = "";
            for (int i = 0; i< BlockItems.Length; i++)
            {
                strTemp = BlockItems[i];
                strTemp = strTemp.Replace("\t", "").Replace("\r", "").Trim();
                if (!String.IsNullOrEmpty(strTemp))
                {
                    strRet += strTemp + "\n";
                }
            }

            return strRet;
        }

        /// <summary>
        /// Returns the fallback only for null or "". Whitespace-only text such as "  " comes back
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InsteadOfEmpty(this string strText, string strRepalceChar)
        {
            if (string.IsNullOrEmpty(strText))
            {
                return strRepalceChar;
            }
            return strText;
        }

        /// <summary>
        /// The order of the tests matters. The space test runs first because space is 0x20, and the
        /// next rule accepts every code at or below 0x20 unconditionally, including tab and
        /// newline. ASCII letters are always accepted. Digits are accepted only with
        /// acceptLatinNumber, and punctuation in 0x21–0x2F, 0x3A–0x40, 0x5B–0x60 and 0x7B–0x7E only
        /// with acceptBasicLatinSignChars. Codes from 0x7F up, including accented letters such as
        /// 'é', are rejected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsLatinChar(char charCode, bool acceptLatinNumber, bool acceptBasicLatinSignChars, bool acceptSpaceChar)
        {
            if ((!acceptSpaceChar) && (charCode == ' '))
            {
                return false;
            }
            if (charCode <= 0x20)
            {
                return true;
            }
            if ((charCode >= 0x41) && (charCode <= 0x5a))
            {
                return true;
            }
            if ((charCode >= 0x61) && (charCode <= 0x7a))
            {
                return true;
            }
            if (acceptLatinNumber && ((charCode >= 0x30) && (charCode <= 0x39)))
            {
                return true;
            }
            if (acceptBasicLatinSignChars)
            {
                if (charCode <= 0x2f)
                {
                    return true;
                }
                if ((charCode >= 0x3a) && (charCode <= 0x40))
                {
                    return true;
                }
                if ((charCode >= '[') && (charCode <= '`'))
                {
                    return true;
                }
                if ((charCode >= '{') && (charCode <= '~'))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when every character passes IsLatinChar with the same flags, so "" gives
        /// true and a null string throws. With the defaults, "Hello, World 2" passes; with
        /// acceptSpaceChar false, it fails at the first space.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsLatinString(this string strText, bool acceptLatinNumber = true, bool acceptBasicLatinSignChars = true, bool acceptSpaceChar = true)
        {
            for (int i = 0; i < strText.Length; i++)
            {
                if (!IsLatinChar(strText[i], acceptLatinNumber, acceptBasicLatinSignChars, acceptSpaceChar))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uses Char.IsNumber, which accepts any Unicode number character, so Persian digits and
        /// symbols such as '½' pass while '-', '.' and ',' do not. An empty string returns true,
        /// which is why ToInt32 and ToInt64 check for empty input first. Null throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNumber(this string strText)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.IsNumber()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            for (int i = 0; i < strText.Length; i++)
            {
                if (!Char.IsNumber(strText, i))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Follows the same layout as IsLatinChar, but for the Arabic block. The Persian and
        /// Arabic-Indic digit ranges are rejected before the broad 0x600–0x6F9 test, because both
        /// lie inside that range and would otherwise be accepted. Codes 0x6FA–0x6FF, characters
        /// outside the block such as the zero-width non-joiner 0x200C, and Latin letters are all
        /// rejected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsPersianChar(char charCode, bool acceptPersianNumber, bool acceptLatinNumber, bool acceptBasicLatinSignChars, bool acceptSpaceChar)
        {
            if ((!acceptSpaceChar) && (charCode == ' '))
            {
                return false;
            }
            if (charCode <= 0x20)
            {
                return true;
            }
            if (!acceptPersianNumber && ((charCode >= 0x6F0) && (charCode <= 0x6f9)))
            {
                return false;
            }
            if (!acceptPersianNumber && ((charCode >= 0x660) && (charCode <= 0x669)))
            {
                return false;
            }
            if ((charCode >= 0x600) && (charCode <= 0x6f9))
            {
                return true;
            }
            if (acceptLatinNumber && ((charCode >= 0x30) && (charCode <= 0x39)))
            {
                return true;
            }
            if (acceptBasicLatinSignChars)
            {
                if (charCode <= 0x2f)
                {
                    return true;
                }
                if ((charCode >= 0x3a) && (charCode <= 0x40))
                {
                    return true;
                }
                if ((charCode >= '[') && (charCode <= '`'))
                {
                    return true;
                }
                if ((charCode >= '{') && (charCode <= '~'))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies IsPersianChar with the same flags to every character, so "" gives true and null
        /// throws. Unlike IsLatinString, this method has no defaults, so every flag must be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsPersianString(this string strText, bool acceptPersianNumber, bool acceptLatinNumber, bool acceptBasicLatinSignChars, bool acceptSpaceChar)
        {
            for (int i = 0; i < strText.Length; i++)
            {
                if (!IsPersianChar(strText[i], acceptPersianNumber, acceptLatinNumber, acceptBasicLatinSignChars, acceptSpaceChar))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false at the first list entry found in the lowercased text, and true if none is
        /// found. Entries made only of word characters are tested with \b boundaries. All other
        /// entries, such as "%", "../" or "-c", are tested as plain substrings, so "e-commerce"
        /// fails through "-c" and any '%' fails. A null string throws at ToLower.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsSafe(this string strText)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.IsSafe()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            string[] lsCheck = { "%", "%" + "00", "[pwned]", "eval", "\\", "../", "/..",
				"&amp", "WIN.INI", "system32", "winnt", "AND", "OR", "UNION", "ALL", "SELECT",
				"INSERT", "CREATE", "DELETE", "DROP", "TABLE", "UPDATE", "-shUtdown", "/c", "echo",
				"| type", "type ", "nbtstat", "-c", "net ", "%systemroot", "document.cookie", "onMouseOver", "CLASSID",
				"onkeyup", "onkeydown", "onmouseup", "onmousedown", "onmousemove", "onclick", "ondblclick", "onunload","alert",
				".cookie", ".exe", ".dll", ".bat", "/bin", ".sh", "run32exe", "exec", "CMD.EXE", "wget", "regedit"
			};

            strText = strText.ToLower();
            foreach (string cmp in lsCheck)
            {
                // Both sides are lowercased, so the upper-case entries in the list still match. An
                // entry that is a plain word matches only a whole word, so "for" does not hold "or".
                string strEntry = cmp.ToLower();
                // Only entries matching ^\w+$ go into a pattern, and those contain no regex
                // metacharacters, so they can be concatenated without escaping. "a OR b" fails
                // through "or", while "order" passes.
                if (Regex.IsMatch(strEntry, @"^\w+$") ? Regex.IsMatch(strText, @"\b" + strEntry + @"\b") : strText.IndexOf(strEntry) >= 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Trims the text and removes the conditional-comment markers listed below, then trims and
        /// truncates as FromPersianLetter does, with -1 meaning no limit. Only the marker text is
        /// removed: "&lt;!--[if x]&gt;" leaves " x]&gt;" in place, and other tags stay.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MakeSafe(this string strText, int iTruncateLength = -1)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.MakeSafe()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            if (string.IsNullOrEmpty(strText))
            {
                return "";
            }

            strText = strText.Trim();

            strText = strText.Replace("<!--[endif]-->", "");
            strText = strText.Replace("<!--[if", "");
            strText = strText.Replace("<!--[endif]-->", "");
            strText = strText.Replace("<![endif]-->", "");

            if (iTruncateLength == -1)
            {
                iTruncateLength = strText.Length;
            }

            return strText.Substring(0, strText.Length <= iTruncateLength ? strText.Length : iTruncateLength).Trim();
        }

        /// <summary>
        /// Builds a Regex from strRegExpression on every call and reports whether it matches
        /// anywhere in strText; a whole-string match needs ^ and $ in the pattern. An invalid
        /// pattern throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PerformReqularExpression(this string strText, string strRegExpression)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.PerformReqularExpression()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            Regex oRegEx = new Regex(strRegExpression);
            return oRegEx.Match(strText).Success;
        }


        /// <summary>
        /// Left-pads with zeros to nDigits characters, so 7 with 3 gives "007". A number already as
        /// wide as nDigits is returned as is, because iLength is then zero or negative and the loop
        /// does not run: 1234 with 2 gives "1234". An nDigits of zero or less also returns the
        /// plain number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PutZeroTo(this int nNumber, int nDigits)
        {
            string strNumber = nNumber.ToString();
            // The minus sign counts toward the width and stays in front. For example, -5 padded to 3
            // gives "-05".
            int iLength = nDigits - strNumber.Length;
            if (nDigits <= 0)
            {
                return strNumber;
            }

            string strZero = "";
            for (int i = 0; i < iLength; i++)
            {
                strZero = strZero + "0";
            }

            return nNumber < 0 ? "-" + strZero + strNumber.Substring(1) : strZero + strNumber;
        }

        /// <summary>
        /// Keeps, in order, the characters for which Char.IsNumber is true, without converting
        /// them. "12-34" gives "1234", and Persian digits stay Persian. Null throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveNonDigitChars(this string strText)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.RemoveNonDigitChars()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            string strRet = "";
            for (int i = 0; i < strText.Length; i++)
            {
                if (Char.IsNumber(strText, i))
                {
                    strRet += strText[i];
                }
            }
            return strRet;
        }

        /// <summary>
        /// Sets the sort on the table's own DefaultView, so dt keeps that sort in its view
        /// afterwards, and returns a new table copied from that view. ColName and Direction are
        /// joined with a space, giving for example "Name DESC". An unknown column makes setting
        /// Sort throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable Resort(this DataTable dt, string ColName, string Direction = "ASC")
        {
            dt.DefaultView.Sort = ColName + " " + Direction;
            return dt.DefaultView.ToTable();
        }

        /// <summary>
        /// Convert.ToBoolean returns false for null, parses "true" and "false" in any case, and
        /// treats nonzero numbers as true. Any value it rejects, such as "yes" or the string "1",
        /// throws inside the try and gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ToBoolean(this object objValue)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.ToBoolean()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            try
            {
                return Convert.ToBoolean(objValue);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Lowercases everything, then uppercases the first character and each character right
        /// after a space, so "hELLO wORLD" gives "Hello World". Only ' ' starts a word, so
        /// "jean-luc" gives "Jean-luc". Null throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToCapital(this string value)
        {
            char[] array = value.ToLower().ToCharArray();
            if (array.Length >= 1 && Char.IsLower(array[0]))
            {
                array[0] = Char.ToUpper(array[0]);
            }

            for (int i = 1; i < array.Length; i++)
            {
                if (array[i - 1] == ' ' && Char.IsLower(array[i]))
                {
                    array[i] = Char.ToUpper(array[i]);
                }
            }
            return new string(array);
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for null and rounds doubles to the nearest even integer on a
        /// tie, so 2.5 gives 2 and 3.5 gives 4. Strings are parsed with the current culture. Values
        /// it cannot convert, such as "12.5", and values out of range, such as 3e10, come back as
        /// 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ToInt32(this object objValue)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.ToInt32()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            try
            {
                return Convert.ToInt32(objValue);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Follows the same pattern as ToInt32(object), but for byte. Values such as 300 or -1
        /// overflow and give 0, as does any value that cannot be converted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte ToByte(this object objValue)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.ToByte()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            try
            {
                return Convert.ToByte(objValue);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Strips ',', '/', ' ' and '-' before parsing, so "1,234" and "12/34" both give 1234, but
        /// "-42" gives 42 because the sign is lost. Persian and Arabic digits are then converted
        /// through the one-argument FromPersianDigit. Text that still holds a non-number character,
        /// such as "12.5", gives 0. So does a value too large for int, because Convert.ToInt32
        /// throws OverflowException. Other Unicode digits pass IsNumber but fail in Convert, and
        /// also give 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ToInt32(this string strText)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.ToInt32()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            if (string.IsNullOrEmpty(strText))
            {
                return 0;
            }

            strText = strText.Replace(",", "");
            strText = strText.Replace("/", "");
            strText = strText.Replace(" ", "");
            strText = strText.Replace("-", "");

            strText = strText.FromPersianDigit();

            if (string.IsNullOrEmpty(strText))
            {
                return 0;
            }

            if (!strText.IsNumber())
            {
                return 0;
            }

            try
            {
                return Convert.ToInt32(strText);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Works the same way as ToInt32(object), but with the long range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long ToInt64(this object objValue)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.ToInt64()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            try
            {
                return Convert.ToInt64(objValue);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses the same cleaning and checks as ToInt32(string), but with the long range, so
        /// "-9,000,000,000" gives 9000000000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long ToInt64(this string strText)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.ToInt64()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            if (string.IsNullOrEmpty(strText))
            {
                return 0;
            }

            strText = strText.Replace(",", "");
            strText = strText.Replace("/", "");
            strText = strText.Replace(" ", "");
            strText = strText.Replace("-", "");

            strText = strText.FromPersianDigit();

            if (string.IsNullOrEmpty(strText))
            {
                return 0;
            }

            if (!strText.IsNumber())
            {
                return 0;
            }

            try
            {
                return Convert.ToInt64(strText);
            }
            catch
            {
                return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FromPersianDigit(this string strText, bool replaceExtra = true)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.FromPersianDigit()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            if (string.IsNullOrEmpty(strText))
            {
                return "";
            }

            strText = strText.Replace("۱", "1");
            strText = strText.Replace("۲", "2");
            strText = strText.Replace("۳", "3");
            strText = strText.Replace("۴", "4");
            strText = strText.Replace("۵", "5");
            strText = strText.Replace("۶", "6");
            strText = strText.Replace("۷", "7");
            strText = strText.Replace("۸", "8");
            strText = strText.Replace("۹", "9");
            strText = strText.Replace("۰", "0");

            strText = strText.Replace("١", "1");
            strText = strText.Replace("٢", "2");
            strText = strText.Replace("٣", "3");
            strText = strText.Replace("٤", "4");
            strText = strText.Replace("٥", "5");
            strText = strText.Replace("٦", "6");
            strText = strText.Replace("٧", "7");
            strText = strText.Replace("٨", "8");
            strText = strText.Replace("٩", "9");
            strText = strText.Replace("٠", "0");

            if (replaceExtra)
            {
                strText = strText.Replace("%", "");
                strText = strText.Replace(",", "");
            }

            return strText;
        }

        /// <summary>
        /// Maps ASCII digits 0–9 to Extended Arabic-Indic digits, so "305" becomes "۳۰۵"; other
        /// characters are unchanged. Null throws at the first Replace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToPersianDigit(this string strText)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.ToPersianDigit()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            strText = strText.Replace("1", "۱");
            strText = strText.Replace("2", "۲");
            strText = strText.Replace("3", "۳");
            strText = strText.Replace("4", "۴");
            strText = strText.Replace("5", "۵");
            strText = strText.Replace("6", "۶");
            strText = strText.Replace("7", "۷");
            strText = strText.Replace("8", "۸");
            strText = strText.Replace("9", "۹");
            strText = strText.Replace("0", "۰");

            strText = strText.Replace("1", "١");
            strText = strText.Replace("2", "٢");
            strText = strText.Replace("3", "٣");

            return strText;
        }

        /// <summary>
        /// Reverses FromPersianLetter: Arabic yeh and kaf become the Persian forms, and zero-width
        /// spaces become zero-width non-joiners. Trimming and truncation follow the same rules,
        /// with -1 meaning no limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToPersianLetter(this string strText, int iTruncateLength = -1)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.ToPersianLetter()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            if (string.IsNullOrEmpty(strText))
            {
                return "";
            }

            strText = strText.Trim();

            strText = strText.Replace('ي', 'ی');
            strText = strText.Replace('ك', 'ک');
            strText = strText.Replace('\u200B', '\u200C');

            if (iTruncateLength == -1)
            {
                iTruncateLength = strText.Length;
            }

            return strText.Substring(0, strText.Length <= iTruncateLength ? strText.Length : iTruncateLength).Trim();
        }

        /// <summary>
        /// Converts digits, then letters, to their Persian forms, without a length limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToPersianLiteral(this string strText)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.ToPersianLiteral()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            if (string.IsNullOrEmpty(strText))
            {
                return "";
            }

            strText = strText.ToPersianDigit();
            strText = strText.ToPersianLetter(-1);

            return strText;
        }

        /// <summary>
        /// Removes ',', '/' and ' ', turns the Arabic decimal separator into '.', and removes the
        /// Arabic thousands separator. Digits then go through the two-argument FromPersianDigit,
        /// which with replaceExtraSign also removes '%'. Unlike in ToInt32, '-' is kept, so "-3.5"
        /// gives -3.5, "۱۲٫۵" gives 12.5 and "50%" gives 50. With replaceExtraSign false, "50%"
        /// fails to parse and gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToDouble(this string strText, bool replaceExtraSign = true)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.ToDouble()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            if (string.IsNullOrEmpty(strText))
            {
                return 0;
            }

            strText = strText.Replace(",", "");
            strText = strText.Replace("/", "");
            strText = strText.Replace(" ", "");
            strText = strText.Replace("٫", ".");
            strText = strText.Replace(",", "٬");
            strText = strText.Replace("٬", "");

            strText = strText.FromPersianDigit(replaceExtraSign);

            if (string.IsNullOrEmpty(strText))
            {
                return 0;
            }

            try
            {
                // A new NumberFormatInfo has culture-independent settings with '.' as the decimal
                // separator, so parsing does not depend on the thread's culture.
                System.Globalization.NumberFormatInfo myNumberStyle = new System.Globalization.NumberFormatInfo();
                myNumberStyle.NumberGroupSeparator = ",";
                return Convert.ToDouble(strText, myNumberStyle);
            }
            catch
            {
                return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToDouble(this object objValue)
        {
            if (m_bSuppressMemoryCheck == false && IsAllocMem64 == false)
            {
                throw new InvalidOperationException("Bradaren.Formatting.ToDouble()::: Memory allocator class is not allocated. You can allocate it by calling Nam_Base.AllocateMem(Memoryman64) first.");
            }

            if (objValue == null)
                return 0;

            try
            {
                return Convert.ToDouble(objValue);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Cuts the text to at most nLength characters, so "Hello" with 3 gives "Hel"; text no
        /// longer than nLength is returned unchanged. Null text or a negative nLength throws inside
        /// the try and gives string.Empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Truncate(this string strText, int nLength)
        {
            try
            {
                if (strText.Length <= nLength)
                {
                    return strText;
                }
                return strText.Substring(0, nLength);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns a fixed integer and reads no state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Version()
        {
            return 160000;
        }
    }
}

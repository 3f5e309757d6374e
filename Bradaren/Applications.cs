/*
 * Network helpers plus a random string generator. The reachability checks open a stream to a URL
 * and report only whether that succeeded, turning any exception into false, and DownloadFile does
 * the same for saving a file. GenerateRandomChar builds a character pool from its flags and draws
 * each character through NextRandom.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Management;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;


namespace Bradaren
{
    public static class Applications
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasInternetConnection()
        {
            try
            {
                using (var client = new System.Net.WebClient())
                {
                    // Success means the response stream opened; nothing is read, and disposal
                    // closes it before true returns.
                    using (client.OpenRead("http://google.com/generate_204"))
                        return true;
                }
            }
            catch
            {
                // Any failure, from name resolution to an HTTP error status, ends here as false.
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsConnectToSite(string strURL)
        {
            try
            {
                using (var client = new System.Net.WebClient())
                {
                    // Same probe against the caller's URL; a null or malformed URL also yields
                    // false.
                    using (client.OpenRead(strURL))
                        return true;
                }
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DownloadFile(string strSourceURI, string strPathFileName)
        {
            try
            {
                WebClient webClient = new WebClient();
                // Blocks until the download finishes; any failure returns false.
                webClient.DownloadFile(strSourceURI, strPathFileName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GenerateRandomChar(int nCount = 6, bool bNumber = true, bool bSmallLetter = false, bool bCapitalChars = false, bool bSpecialChars = false)
        {
            string strOut = "";
            string strChars = "";

            string strNumber = "0123456789";
            string strSmallLetters = "abcdefghijklmnopqrstuvwxyz";
            string strCapitalLetters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string strSpecialChars = @" !@#$%^&*()_+-|\:{[;}]<,>.?\/=";

            // With the default flags the pool is only the ten digits.
            if (bNumber) strChars += strNumber;
            if (bSmallLetter) strChars += strSmallLetters;
            if (bCapitalChars) strChars += strCapitalLetters;
            if (bSpecialChars) strChars += strSpecialChars;

            using (RandomNumberGenerator rnd = RandomNumberGenerator.Create())
            {
                // With every flag off, nCount is ignored and a number from 123456 to 999998 is
                // returned.
                if (string.IsNullOrEmpty(strChars))
                    return NextRandom(rnd, 123456, 999999).ToString();

                for (int i = 0; i < nCount; i++)
                    strOut += strChars.Substring(NextRandom(rnd, 0, strChars.Length), 1);
            }

            return strOut;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int NextRandom(RandomNumberGenerator rnd, int nMin, int nMax)
        {
            byte[] arrBytes = new byte[4];
            rnd.GetBytes(arrBytes);
            uint nValue = BitConverter.ToUInt32(arrBytes, 0);
            // The modulo folds four random bytes into the span, so nMax is exclusive; nValue
            // 1234567 with 0 and 10 gives 7.
            return nMin + (int)(nValue % (uint)(nMax - nMin));
        }
    }
}

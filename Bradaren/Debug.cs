/*
 * Keeps one shared counter, IndentLevel, and the only behaviour shown is raising it: a Message
 * call with both condition and increaseIndent true adds 4, while the other members do nothing.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Bradaren
{
    internal class Debug
    {
        public static int IndentLevel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Debug()
        {
            // The counter starts at 1000 before any member of Debug is used.
            IndentLevel = 1000;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Debug()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Message()
        {
            // Passes increaseIndent true, so each parameterless call adds 4, e.g. 1000 becomes
            // 1004.
            Message(true, "", "", true, true, true, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Message(bool condition, string message,
            string detail, bool showDate = true, bool showIndent = true, bool increaseIndent = false,
            bool showSystemTick = true)
        {
            if (condition == true)
            {
                if (increaseIndent)
                    IndentLevel += 4;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Message(object objMessage)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fail(string strMessage = "")
        {
        }
    }
}

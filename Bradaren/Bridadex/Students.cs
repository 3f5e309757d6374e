/*
 * Maps each student group to a display name fetched from StringStore by a numeric key, returning
 * an empty string for any value without a case.
 */
using System.Runtime.CompilerServices;
namespace Bradaren.Bridadex {
    class Students {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Students() {
            // Each new instance calls ProtectionRuntime.Initialize before anything else.
            ProtectionRuntime.Initialize();
        }
        public enum Groups {
            Free = 1,
            Student = 2,
            Normal = 0,
            /// <summary>
            /// B1 shares the value 0 with Normal, so both take the Normal case.
            /// </summary>
            B1 = Normal,
            Enterprise = 4,
            Depend = 8,
            B2 = 16,
            /// <summary>
            /// The derived members come to P1 = 20, P2 = 22, P3 = 24 and Motorcycle = 26, all
            /// distinct from the other members.
            /// </summary>
            P1 = B2 + 4,
            P2 = B2 + 4 + 2,
            P3 = B2 + 4 + 2 + 2,
            Motorcycle = P3 + 2
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetGroupName(Students.Groups groupStudent) {
            switch (groupStudent) {
                case Groups.Normal: return StringStore.Get(38788);
                case Groups.B2: return StringStore.Get(38796);
                case Groups.Depend: return StringStore.Get(38804);
                case Groups.Enterprise: return StringStore.Get(38820);
                case Groups.Free: return StringStore.Get(38838);
                case Groups.Motorcycle: return StringStore.Get(38850);
                case Groups.P1: return StringStore.Get(38876);
                case Groups.P2: return StringStore.Get(38892);
                case Groups.P3: return StringStore.Get(38908);
                case Groups.Student: return StringStore.Get(38924);
                // Values without a case, such as 3 or 5, land here.
                default: return "";
            }
        }
    }
}

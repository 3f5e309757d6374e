// Stand-ins for the product's hidden strings: the obfuscator's string decoder, the string store
// and the coded resources of IndicBase. They are not decoded here; each returns string.Empty, so
// the jobs that rest on them cannot work (see README.md).
namespace a
{
    public static class jlu9VlUx8l7734CVMZ
    {
        public static string ZZjUuhaX4(int n) { return string.Empty; }
    }
}

public static class StringStore
{
    public static string Get(int n) { return string.Empty; }
}

namespace Bradaren.Bridadex.IndicBase
{
    public static class Resources
    {
        public static string F100006_S027 { get { return string.Empty; } }
        public static string F100006_S028 { get { return string.Empty; } }
        public static string F100006_S029 { get { return string.Empty; } }
        public static string F100006_S030 { get { return string.Empty; } }
        public static string F100006_S031 { get { return string.Empty; } }
        public static string F100006_S032 { get { return string.Empty; } }
        public static string F100006_S033 { get { return string.Empty; } }
        public static string F100006_S034 { get { return string.Empty; } }
        public static string F100006_S035 { get { return string.Empty; } }
        public static string F100006_S036 { get { return string.Empty; } }
        public static string F100006_S037 { get { return string.Empty; } }
        public static string F100006_S038 { get { return string.Empty; } }
        public static string F100006_S039 { get { return string.Empty; } }
        public static string F100006_S040 { get { return string.Empty; } }
        public static string F100006_S041 { get { return string.Empty; } }
        public static string F100006_S042 { get { return string.Empty; } }
        public static string F100006_S043 { get { return string.Empty; } }
        public static string F100006_S044 { get { return string.Empty; } }
        public static string F100006_S045 { get { return string.Empty; } }
        public static string F100006_S046 { get { return string.Empty; } }
        public static string F100006_S047 { get { return string.Empty; } }
        public static string F100006_S048 { get { return string.Empty; } }
        public static string F100006_S049 { get { return string.Empty; } }
        public static string F100006_S050 { get { return string.Empty; } }
        public static string F100006_S051 { get { return string.Empty; } }
        public static string F100006_S052 { get { return string.Empty; } }
    }
}

/*
 * Holds one named setting with an integer value and a text value; the constructor sets Name and
 * strValue to empty strings rather than null.
 */
using Bradaren.LMS;

namespace Bradaren.Bridadex
{
    /// <summary>
    /// Summary description for SettingEntity
    /// </summary>
    public class SettingEntity
    {
        public int ID;
        public string Name;
        public int intValue;
        public string strValue;

        public SettingEntity()
        {
            Name = "";
            strValue = "";
        }
    }
}

/*
 * Carries one site setting: its identity and active flag, a value type, one field for each kind of
 * value, and its titles.
 */
using System;

namespace Bradaren.LMS
{
    public class SiteSettingsEntity
    {
        public  Int32 ID;
        public Boolean Active;
        public SiteSettingsManagment.SiteSettingValueTypes ValueType;
        public Int32 iValue;
        public Double dValue;
        public PersianDateTime pdtValue;
        public String strValue;
        public Boolean bValue;
        public String Title;
        public String PersianTitle;
        public String Description;
        
        public SiteSettingsEntity()
        {
            Logic.Tuning();

            // Every string field and pdtValue start non-null.
            pdtValue = new PersianDateTime();
            strValue = "";
            Title = "";
            PersianTitle = "";
            Description = "";
        }
    }
}

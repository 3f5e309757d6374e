/*
 * Holds one price-list entry with its start date, price and educator share; the constructor sets
 * StartDate, so a new entry's StartDate is not null.
 */
using Bradaren.LMS;

namespace Bradaren.Bridadex
{
    /// <summary>
    /// Session Price List
    /// </summary>
    public class SessionPriceListEntity
    {
        public int ID;
        public PersianDateTime StartDate;
        public int Price;
        public int EducatorShare;

        public SessionPriceListEntity()
        {
            StartDate = new PersianDateTime();
        }
    }
}

/*
 * Holds one user's account, contact, identity-document and status values as public fields with no
 * behaviour beyond construction.
 */
namespace Bradaren.LMS
{
    #region class UserEntity
    public class UserEntity
    {
        #region				Fields

        public int ID;
        public string UN;
        public string PW;
        public PersianDateTime RegisterDate;

        public string Name;
        public string Family;
        public string City;
        public string Address;
        public string ZipCode;
        public string CellPhone;
        public string AreaCode;
        public string Tel;
        public string EMail;
        public byte Group;
        public bool Active;
        public string AvatarURL;
        public int Education;
        public PersianDateTime BirthDate;
        public int MariageStatus;
        public string Favorites;
        public int MilitaryStatusID;
        public int UserTypeID;
        public bool Sex;
        public int ClientID;

        public string NationalID;
        public string ImageNationalID;
        public string ImageIdentity;
        public string ImageIdentityAlt;
        public bool AllowTS;

        #endregion			Fields

        #region				Actions

        /// <summary>
        /// Sets every string field to an empty string and both PersianDateTime fields to new
        /// instances, so readers never meet null there. ID, Group, Active, Education, the status
        /// and type IDs, Sex, ClientID and AllowTS keep their defaults of zero or false, so an
        /// unsaved user has ID 0.
        /// </summary>
        public UserEntity()
        {

            UN = "";
            PW = "";
            RegisterDate = new PersianDateTime();

            Name = "";
            Family = "";
            City = "";
            Address = "";
            ZipCode = "";
            CellPhone = "";
            AreaCode = "";
            Tel = "";
            EMail = "";
            AvatarURL = "";
            BirthDate = new PersianDateTime();
            Favorites = "";

            NationalID = "";
            ImageNationalID = "";
            ImageIdentity = "";
            ImageIdentityAlt = "";
        }

        #endregion			Actions
    }
    #endregion class UserEntity
}

/*
 * Holds one member's account fields and builds SQL text from them. SqlInsert writes all eight
 * values positionally into Member. SqlUpdate rewrites every other column for the row whose Email
 * matches, so Email acts as the key and an update never changes it. Every value goes through
 * SqlHelper.Escape, which doubles single quotes, so O'Neil is sent as 'O''Neil'.
 */
using BookSales.DataAccess;



namespace BookSales.Business
{
    public class Member
    {

        private string _Email;
        private string _TrueName;
        private string _Sex;
        private string _Password;
        private string _IDNumber;
        private string _Telephone;
        private string _Address;
        private string _CreditCard;

        public Member()
        { }

        public string SqlInsert
        {
            get
            {
                // The eight values follow the Member table's column order, and reordering them
                // here would shift data into the wrong columns.
                return "Insert into Member Values ('" + SqlHelper.Escape(_Email) + "','" + SqlHelper.Escape(_TrueName) + "','" + SqlHelper.Escape(_Sex) + "','" + SqlHelper.Escape(_Password) + "','"
                    + SqlHelper.Escape(_IDNumber) + "','" + SqlHelper.Escape(_Telephone) + "','" + SqlHelper.Escape(_Address) + "','" + SqlHelper.Escape(_CreditCard) + "') ";

            }
        }

        public string SqlUpdate
        {
            get
            {
                // Password is bracketed so that it is read as a column name. A null field escapes
                // to null and concatenates as nothing, so that column is set to ''.
                return "Update Member Set TrueName = '" + SqlHelper.Escape(_TrueName) + "',Sex = '" + SqlHelper.Escape(_Sex) + "', [Password] = '" + SqlHelper.Escape(_Password) + "', IDNumber = '"
                    + SqlHelper.Escape(_IDNumber) + "',Telephone = '" + SqlHelper.Escape(_Telephone) + "',Address = '" + SqlHelper.Escape(_Address) + "', CreditCard = '" + SqlHelper.Escape(_CreditCard) + "' Where Email = '" + SqlHelper.Escape(_Email) + "'";

            }
        }

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
        public string TrueName
        {
            get { return _TrueName; }
            set { _TrueName = value; }
        }
        public string Sex
        {
            get { return _Sex; }
            set { _Sex = value; }
        }
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        public string IDNumber
        {
            get { return _IDNumber; }
            set { _IDNumber = value; }
        }
        public string Telephone
        {
            get { return _Telephone; }
            set { _Telephone = value; }
        }
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }
        public string CreditCard
        {
            get { return _CreditCard; }
            set { _CreditCard = value; }
        }
    }
}

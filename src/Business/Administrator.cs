/*
 * Holds an administrator's number, name and password as plain get/set properties; OrderList reads
 * AdminNo from the Administrator kept in Session["Admin"] to list the orders that administrator
 * handled.
 */
namespace BookSales.Business
{
    public class Administrator
    {
        private string _AdminNo;
        private string _Name;
        private string _Password;

        public Administrator() { }

        public string AdminNo
        {
            get { return _AdminNo; }
            set { _AdminNo = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
    }
}

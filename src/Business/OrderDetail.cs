/*
 * Carries one line of an order, which is an ISBN and an amount under an order ID, and renders
 * itself as the SQL insert statement for the OrderDetail table.
 */
using BookSales.DataAccess;

namespace BookSales.Business
{
    public class OrderDetail
    {
        private int _OrderID;
        private string _ISBN;
        private int _Amount;

        public OrderDetail() { }

        public string SqlInsert
        {
            get
            {
                // The values are positional with no column list, so they must follow the table's
                // column order; only the ISBN string goes through SqlHelper.Escape, and the two
                // ints print as digits.
                return "Insert into OrderDetail Values ('" + _OrderID + "','" + SqlHelper.Escape(_ISBN) + "','" + _Amount + "') ";
            }
        }

        public int OrderID
        {
            get { return _OrderID; }
            set { _OrderID = value; }
        }
        public string ISBN
        {
            get { return _ISBN; }
            set { _ISBN = value; }
        }
        public int Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }
    }
}

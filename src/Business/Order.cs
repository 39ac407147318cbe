/*
 * Holds one order's header and builds SQL text for it. SqlInsert leaves out OrderID so the
 * database assigns it. SqlUpdate uses OrderID to find the row and rewrites the date, email, admin
 * number and total.
 */
using System;
using System.Globalization;
using BookSales.DataAccess;


namespace BookSales.Business
{

    public class Order
    {

        private int _OrderID;
        private DateTime _OrderDate;
        private string _Email;
        private string _AdminNo;
        private double _OrderTotal;
        
        public string SqlInsert
        {
            get
            {
                // Order is bracketed because it is a reserved word. The date uses the sortable "s"
                // layout, yyyy-MM-ddTHH:mm:ss. The total uses the invariant culture, so its
                // decimal separator is '.' whatever the thread culture.
                return "Insert into [Order] Values ('" + _OrderDate.ToString("s") + "','" + SqlHelper.Escape(_Email) + "','" + SqlHelper.Escape(_AdminNo) + "','" + _OrderTotal.ToString(CultureInfo.InvariantCulture) + "') ";
            }
        }

        public string SqlUpdate
        {
            get
            {
                return "Update [Order] Set OrderDate = '" + _OrderDate.ToString("s") + "',Email = '" + SqlHelper.Escape(_Email) + "', AdminNo = '" + SqlHelper.Escape(_AdminNo) + "', OrderTotal = '" + _OrderTotal.ToString(CultureInfo.InvariantCulture) + "' Where OrderID = '" + _OrderID + "'";
            }
        }

        public Order() { }

        public int OrderID
        {
            get { return _OrderID; }
            set { _OrderID = value; }
        }

        public DateTime OrderDate
        {
            get { return _OrderDate; }
            set { _OrderDate = value; }
        }

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        public string AdminNo
        {
            get { return _AdminNo; }
            set { _AdminNo = value; }
        }

        public double OrderTotal
        {
            get { return _OrderTotal; }
            set { _OrderTotal = value; }
        }

    }
}

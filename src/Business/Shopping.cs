/*
 * A value-type cart line that copies a book's details together with a quantity, so later edits to
 * the Book object do not reach it. OrderDAO.GetOrderDetail fills one through its setters for each
 * detail row, and OrderDAO.InsertOrderDetail reads only ISBN and Amount back out.
 */
using System;

namespace BookSales.Business
{
    public struct Shopping
    {

        private string _ISBN;
        private string _BookName;
        private string _BookType;
        private double _BookPrice;
        private string _Publisher;
        private DateTime _PublishDate;
        private string _Author;
        private int _Amount;

        /// <summary>
        /// Copies each field from the book. The casts of the nullable price and date throw
        /// InvalidOperationException when the book has no value, so the book must carry both before
        /// it becomes a cart line.
        /// </summary>
        public Shopping(Book b, int amount)
        {  
            _ISBN = b.ISBN;
            _BookName = b.BookName;
            _BookType = b.BookType;
            _BookPrice = (double)b.BookPrice;
            _Publisher = b.Publisher;
            _PublishDate = (DateTime)b.PublishDate;
            _Author = b.Author;
            _Amount = amount;
        }

        public string ISBN
        {
            get { return _ISBN; }
            set { _ISBN = value; }

        }
        public string BookName
        {
            get { return _BookName; }
            set { _BookName = value; }

        }
        public string BookType
        {
            get { return _BookType; }
            set { _BookType = value; }

        }
        public double BookPrice
        {
            get { return _BookPrice; }
            set { _BookPrice = value; }

        }
        public string Publisher
        {
            get { return _Publisher; }
            set { _Publisher = value; }

        }
        public DateTime PublishDate
        {
            get { return _PublishDate; }
            set { _PublishDate = value; }

        }
        public string Author
        {
            get { return _Author; }
            set { _Author = value; }

        }
        public int Amount
        {
            get { return _Amount; }
            set { _Amount = value; }

        }

    }

}

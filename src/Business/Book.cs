/*
 * Holds one book's fields and turns them into SQL statement text on demand. SqlInsert gives a
 * positional insert into Book, and SqlUpdate rewrites every column except ISBN for the row
 * matching ISBN. Strings pass through SqlHelper.Escape, the price uses the invariant culture and
 * the date uses the sortable "s" pattern, so the text does not depend on the thread's locale. Both
 * properties read the fields at each access, so set all fields first.
 */
using System;
using System.Globalization;
using BookSales.DataAccess;

namespace BookSales.Business
{
    public class Book
    {
        private string _ISBN;
        private string _BookName;
        private string _BookType;
        private double? _BookPrice;
        private string _Publisher;
        private DateTime? _PublishDate;
        private string _Author;
        public Book() { }

        public string SqlInsert
        {
            get
            {
                // Values are positional and must follow the Book table's column order. A null
                // price or date makes the ?. expression null, which concatenates as nothing and
                // sends ''. A price of 12.5 is sent as '12.5' under any culture.
                return "Insert into Book Values ('" + SqlHelper.Escape(_ISBN) + "','" + SqlHelper.Escape(_BookName) + "','" + SqlHelper.Escape(_BookType) + "','" + _BookPrice?.ToString(CultureInfo.InvariantCulture) + "','" + SqlHelper.Escape(_Publisher) + "','" + _PublishDate?.ToString("s") + "','" + SqlHelper.Escape(_Author) + "') ";
            }
        }

        public string SqlUpdate
        {
            get
            {
                return "Update Book Set BookName = '" + SqlHelper.Escape(_BookName) + "',BookType = '" + SqlHelper.Escape(_BookType) + "', BookPrice = '" + _BookPrice?.ToString(CultureInfo.InvariantCulture) 
                    + "', Publisher = '" + SqlHelper.Escape(_Publisher) + "',PublishDate = '" + _PublishDate?.ToString("s") + "', Author = '" + SqlHelper.Escape(_Author) + "' Where ISBN = '" + SqlHelper.Escape(_ISBN) + "'";
            }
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
        public double? BookPrice
        {
            get { return _BookPrice; }
            set { _BookPrice = value; }
        }
        public string Publisher
        {
            get { return _Publisher; }
            set { _Publisher = value; }
        }
        public DateTime? PublishDate
        {
            get { return _PublishDate; }
            set { _PublishDate = value; }
        }
        public string Author
        {
            get { return _Author; }
            set { _Author = value; }
        }

    }
}

/*
 * Reads and writes Book rows through SqlHelper. Inserts and updates run the SQL that the Book
 * object builds, while deletes and lookups send their own statements. Every query result passes
 * through GetBook or ToList into RowToObject, which maps one DataRow's columns onto a new Book.
 * The strSql field is shared scratch space that each method overwrites just before its call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BookSales.Business;

namespace BookSales.DataAccess
{
    public class BookDAO
    {
        /// <summary>
        /// Holds only the current call's statement; no method reads a value left here by another.
        /// </summary>
        private string strSql;

        /// <summary>
        /// 插入图书
        /// </summary>
        public void Insert(Book b)
        {
            SqlHelper.ExecuteNonQuery(b.SqlInsert);
        }

        /// <summary>
        /// 修改图书
        /// </summary>
        public void Update(Book b)
        {
            SqlHelper.ExecuteNonQuery(b.SqlUpdate);
        }

        /// <summary>
        /// 删除图书
        /// </summary>
        /// <param name="isbn">删除的图书ISBN</param>
        public void Delete(string isbn)
        {
            strSql = "Delete from Book Where ISBN = @ISBN";
            SqlHelper.ExecuteNonQuery(strSql, new SqlParameter("@ISBN", isbn));
        }

        /// <summary>
        /// 获得图书，没有时返回null
        /// </summary>
        public Book GetBook(string isbn)
        {
            strSql = "select * from Book Where ISBN = @ISBN";
            DataSet ds = SqlHelper.ExecuteDataSet(strSql, new SqlParameter("@ISBN", isbn));
            // A missing DataSet or zero rows means no book has that ISBN, so the caller gets null
            // instead of a Book.
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                return RowToObject(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// 获得所有图书
        /// </summary>
        public List<Book> GetBooks()
        {
            strSql = "select * from Book";
            return ToList(SqlHelper.ExecuteDataSet(strSql));
        }

        /// <summary>
        /// 获得书名包含bookName的图书
        /// </summary>
        public List<Book> GetBooks(string bookName)
        {
            strSql = "select * from Book Where BookName like @BookName";
            // The name is wrapped in percent signs for a contains match, so "abc" becomes "%abc%";
            // a percent sign or underscore typed by the caller also acts as a LIKE wildcard.
            return ToList(SqlHelper.ExecuteDataSet(strSql, new SqlParameter("@BookName", "%" + bookName + "%")));
        }

        /// <summary>
        /// 按类别获得图书
        /// </summary>
        /// <param name="types">带引号的类别列表，如 'a','b'</param>
        public List<Book> GetBooksByType(string types)
        {
            // The list goes into the IN clause as given, so passing 'a','b' with its quotes yields
            // "in ('a','b')".
            strSql = "select * from Book Where BookType in (" + types + ")";
            return ToList(SqlHelper.ExecuteDataSet(strSql));
        }

        private List<Book> ToList(DataSet ds)
        {
            List<Book> books = new List<Book>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                books.Add(RowToObject(dr));
            }
            return books;
        }

        //DataRow 转对象
        private Book RowToObject(DataRow dr)
        {
            Book b = new Book();
            b.ISBN = dr["ISBN"].ToString();
            b.BookName = dr["BookName"].ToString();
            b.BookType = dr["BookType"].ToString();
            // Price and date are read through their string form, so double.Parse and
            // DateTime.Parse apply the current culture to that text.
            b.BookPrice = double.Parse(dr["BookPrice"].ToString());
            b.Publisher = dr["Publisher"].ToString();
            b.PublishDate = DateTime.Parse(dr["PublishDate"].ToString());
            b.Author = dr["Author"].ToString();
            return b;
        }
    }
}

/*
 * Reads, inserts, updates and deletes rows of the Member table, with Email as the lookup key. The
 * lookup, delete and password-change methods build SQL inline from Escape-quoted values and run it
 * through SqlHelper. Insert and Update instead run the statement text that the Member object
 * exposes through SqlInsert and SqlUpdate. RowToObject maps result rows back to Member objects.
 * The strSql field is rebuilt by each method that uses it.
 */
namespace BookSales.DataAccess
{
    using BookSales.Business;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class MemberDAO
    {
        private string strSql;

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted literal; null becomes an empty
        /// string.
        /// </summary>
        private static string Escape(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Removes every row whose Email equals the argument; when no row matches, nothing is
        /// deleted and no error is raised here. Exceptions from SqlHelper are thrown again to the
        /// caller.
        /// </summary>
        public void Delete(string email)
        {
            this.strSql = "delete from Member Where Email = '" + Escape(email) + "'";
            try
            {
                SqlHelper.ExecuteNonQuery(this.strSql);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns null when the data set is null or has no rows; otherwise only the first row is
        /// mapped.
        /// </summary>
        public Member GetMember(string email)
        {
            this.strSql = "select * from Member Where Email = '" + Escape(email) + "'";
            DataSet ds = SqlHelper.ExecuteDataSet(this.strSql);
            if ((ds != null) && (ds.Tables[0].Rows.Count != 0))
            {
                return this.RowToObject(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// Password is written as [Password], which quotes the column name as an identifier; the
        /// result is null unless a row matches both email and password.
        /// </summary>
        public Member GetMember(string email, string pwd)
        {
            this.strSql = "select * from Member Where Email = '" + Escape(email) + "' and [Password] = '" + Escape(pwd) + "'";
            DataSet ds = SqlHelper.ExecuteDataSet(this.strSql);
            if ((ds != null) && (ds.Tables[0].Rows.Count != 0))
            {
                return this.RowToObject(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// Loads the whole table and maps every row in result order.
        /// </summary>
        public List<Member> GetMembers()
        {
            List<Member> members = new List<Member>();
            this.strSql = "select * from Member";
            foreach (DataRow row in SqlHelper.ExecuteDataSet(this.strSql).Tables[0].Rows)
            {
                members.Add(this.RowToObject(row));
            }
            return members;
        }

        /// <summary>
        /// The SQL comes entirely from m.SqlInsert, so what gets written depends on how Member
        /// builds that text.
        /// </summary>
        public void Insert(Member m)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(m.SqlInsert);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Reads eight columns by name; a missing column makes the indexer throw, and a DBNull
        /// value becomes an empty string.
        /// </summary>
        private Member RowToObject(DataRow dr)
        {
            return new Member { 
                Email = dr["Email"].ToString(), 
                TrueName = dr["TrueName"].ToString(), 
                Sex = dr["Sex"].ToString(), 
                Password = dr["Password"].ToString(), 
                IDNumber = dr["IDNumber"].ToString(), 
                Telephone = dr["Telephone"].ToString(), 
                Address = dr["Address"].ToString(), 
                CreditCard = dr["CreditCard"].ToString()
            };
        }

        /// <summary>
        /// Like Insert, this runs the statement text the member supplies through SqlUpdate.
        /// </summary>
        public void Update(Member m)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(m.SqlUpdate);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Changes only the Password column of rows matched by Email; an unknown email updates zero
        /// rows without error.
        /// </summary>
        public void UpdatePassword(string email, string pwd)
        {
            this.strSql = "Update Member Set [Password] = '" + Escape(pwd) + "' Where Email = '" + Escape(email) + "'";
            try
            {
                SqlHelper.ExecuteNonQuery(this.strSql);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}

/*
 * Looks up administrator records in the Administrator table by building SQL text, running it
 * through SqlHelper.ExecuteDataSet and turning returned rows into Administrator objects through
 * RowToObject. Each string value placed inside a quoted literal first goes through Escape. The
 * strSql field is overwritten by every query method, so it holds only the most recent statement
 * built.
 */
namespace BookSales.DataAccess
{
    using BookSales.Business;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class AdministratorDAO
    {
        private string strSql;

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal, and turns
        /// null into an empty string; for example O'Neil becomes O''Neil.
        /// </summary>
        private static string Escape(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        public Administrator GetAdministrator(string no)
        {
            this.strSql = "select * from Administrator Where AdminNo = '" + Escape(no) + "'";
            DataSet ds = SqlHelper.ExecuteDataSet(this.strSql);
            if ((ds != null) && (ds.Tables[0].Rows.Count != 0))
            {
                return this.RowToObject(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// Matches number and password together and returns the first matching row, or null when
        /// the data set is null or has no rows; AdminLogin uses this call as its credential check.
        /// </summary>
        public Administrator GetAdministrator(string no, string pwd)
        {
            this.strSql = "select * from Administrator Where AdminNo = '" + Escape(no) + "' and Password = '" + Escape(pwd) + "'";
            DataSet ds = SqlHelper.ExecuteDataSet(this.strSql);
            if ((ds != null) && (ds.Tables[0].Rows.Count != 0))
            {
                return this.RowToObject(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        public List<Administrator> GetAdministrators()
        {
            List<Administrator> administrators = new List<Administrator>();
            this.strSql = "select * from Administrator";
            foreach (DataRow row in SqlHelper.ExecuteDataSet(this.strSql).Tables[0].Rows)
            {
                administrators.Add(this.RowToObject(row));
            }
            return administrators;
        }

        /// <summary>
        /// Each column is converted with ToString, so a DBNull column comes out as an empty string,
        /// not null.
        /// </summary>
        private Administrator RowToObject(DataRow dr)
        {
            return new Administrator { 
                AdminNo = dr["AdminNo"].ToString(), 
                Name = dr["Name"].ToString(), 
                Password = dr["Password"].ToString()
            };
        }
    }
}

/*
 * Runs SQL text against the database named by the "strConn" connection string, opening a new
 * connection for each call and closing it before returning. ExecuteReader is the exception: its
 * reader keeps the connection open until the reader is closed. Callers build the statement text
 * themselves and pass string values through Escape. ExecuteNonQuery and ExecuteDataSet also accept
 * SqlParameter values. SqlTransAction runs several statements on one connection so they commit or
 * roll back together.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace BookSales.DataAccess
{
    /// <summary>
    /// 提供访问SQL Server对象相应的方法集合
    /// 主要提供信息的添加、修改、删除、查询等数据库基本操作方法
    /// </summary>
    public class SqlHelper
    {
        /// <summary>
        /// 数据库连接字符串，它通过Web.Config配置来获得
        /// </summary>
        private static string strConn = ConfigurationManager.ConnectionStrings["strConn"].ConnectionString; //数据库连接字符串

        /// <summary>
        /// 转义Sql字符串常量中的单引号
        /// </summary>
        /// <param name="value">要写入Sql语句的字符串</param>
        /// <returns>转义后的字符串</returns>
        internal static string Escape(string value)
        {
            // Doubling each single quote lets a value sit inside a '...' literal, so it's becomes
            // it''s. Null stays null, and callers' concatenation then yields an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 执行一条更新数据库命令
        /// 更新数据库可以是对数据库中信息的更新、删除、添加等操作
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <param name="parameters">Sql语句的参数</param>
        public static void ExecuteNonQuery(string strSql, params SqlParameter[] parameters)
        {
            SqlConnection con = new SqlConnection(strConn);   //声明数据库的连接对象
            SqlCommand cmd = new SqlCommand(strSql, con); //根据Sql语句声明SqlCommand对象
            // When no parameters are passed, params supplies an empty array and AddRange adds
            // nothing.
            cmd.Parameters.AddRange(parameters);
            try
            {
                con.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The finally block closes the connection whether the command succeeded or threw.
                cmd.Dispose();
                cmd = null;
                con.Close();
                con = null;
            }
        }

        /// <summary>
        /// 执行Sql命令，并返回数据库中状态
        /// 该方法用于根据查询Sql语句的到第一行第一列的数据信息
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <returns>数据库信息</returns>
        public static object ExecuteScalar(string strSql)
        {
            object oj = null;
            SqlConnection con = new SqlConnection(strConn);   //声明数据库的连接对象
            SqlCommand cmd = new SqlCommand(strSql, con); //根据Sql语句声明SqlCommand对象
            try
            {
                con.Open();
                // Returns the first column of the first row, or null when the result has no rows.
                oj = cmd.ExecuteScalar();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                cmd.Dispose();
                cmd = null;
                con.Close();
                con = null;
            }
            return oj;
        }

        /// <summary>
        /// 从数据库中查询数据信息
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <returns>数据库中查询到的数据信息集(SqlDataReader类型)，关闭它时连接随之关闭</returns>
        public static SqlDataReader ExecuteReader(string strSql)
        {
            SqlDataReader dr = null;
            SqlConnection con = new SqlConnection(strConn);   //声明数据库的连接对象
            SqlCommand cmd = new SqlCommand(strSql, con); //根据Sql语句声明SqlCommand对象
            try
            {
                con.Open();
                // CloseConnection ties the connection to the reader, so the connection stays open
                // after return and closes when the caller closes the reader. On failure it is
                // closed here instead.
                dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception e)
            {
                con.Close();
                throw e;
            }
            finally
            {
                cmd.Dispose();
                cmd = null;
            }
            return dr;
        }

        /// <summary>
        /// 从数据库中查询数据信息
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <param name="parameters">Sql语句的参数</param>
        /// <returns>数据库中查询到的数据信息集(DataSet类型)</returns>
        public static DataSet ExecuteDataSet(string strSql, params SqlParameter[] parameters)
        {
            SqlConnection con = new SqlConnection(strConn);   //声明数据库的连接对象
            SqlDataAdapter cmd = new SqlDataAdapter(strSql, con); //直接根据Sql语句到数据库里面取得数据
            cmd.SelectCommand.Parameters.AddRange(parameters);
            DataSet ds = new DataSet();
            try
            {
                // Because the connection is already open, Fill leaves it open, and the finally
                // block closes it.
                con.Open();
                // Fill adds one table per result set, so a single select leaves its rows in
                // ds.Tables[0]. A select with no rows still yields that table, empty.
                cmd.Fill(ds);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                cmd.Dispose();
                cmd = null;
                con.Close();
                con = null;
            }
            return ds;
        }

        /// <summary>
        /// 实现数据库的事务
        /// </summary>
        /// <param name="comm">Sql语句的数组</param>
        public static void SqlTransAction(string[] comm) //用于执行多条命令
        {
            SqlConnection con = new SqlConnection(strConn);   //声明数据库的连接对象
            SqlCommand cmd = new SqlCommand(); //声明SqlCommand对象

            //声明事务
            con.Open();
            SqlTransaction trans = con.BeginTransaction();
            cmd.Connection = con;
            cmd.Transaction = trans;
            try
            {
                // All statements share one command, connection and transaction and run in array
                // order. The first failure stops the loop and rolls back the earlier ones, so
                // either all of them commit or none do.
                for (int i = 0; i < comm.Length; i++)
                {
                    cmd.CommandText = comm[i];
                    cmd.ExecuteNonQuery();  //执行每一条语句
                }
                trans.Commit();        //如果没有问题了事务提交
            }
            catch (Exception e)
            {
                trans.Rollback();      //如果提交出错事务回滚
                throw e;
            }
            finally
            {
                cmd.Dispose();
                cmd = null;
                con.Close();
                con = null;
            }
        }
    }
}

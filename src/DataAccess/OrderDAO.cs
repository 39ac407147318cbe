/*
 * Reads and writes orders and their detail rows as SQL text built from Order, Shopping and escaped
 * string arguments, all run through SqlHelper. Placing an order takes two steps in order: Insert
 * returns the new OrderID, and InsertOrderDetail then stamps that ID on every cart line. An empty
 * AdminNo marks an order as unhandled, and OrderCheckout sets it. Query results are mapped to
 * objects through RowToObject, and strSql holds only the latest statement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BookSales.Business;

namespace BookSales.DataAccess
{
    public class OrderDAO
    {
        private string strSql;
        public OrderDAO()
        {
            //构造函数
        }

        /// <summary>
        /// 插入订单
        /// </summary>
        /// <param name="o">插入的对象</param>
        /// <returns>订单号</returns>
        public int Insert(Order o)
        {
            int orderId = 0;
            try
            {
                // The insert and SELECT SCOPE_IDENTITY() run as one batch on one connection, so
                // the scalar is the identity that this insert just generated. SQL Server returns
                // it as a decimal, so it is turned to text and parsed; 42 becomes the int 42.
                orderId = int.Parse(SqlHelper.ExecuteScalar(o.SqlInsert + "; SELECT SCOPE_IDENTITY()").ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            return orderId;
        }

        /// <summary>
        /// 插入订单详细清单
        /// </summary>
        /// <param name="ls">订单清单</param>
        /// <param name="orderId">订单号</param>
        public void InsertOrderDetail(List<Shopping> ls, int orderId)
        {
            try
            {
                // Each line is written by its own statement on its own connection, with no shared
                // transaction. A failure partway through leaves the earlier lines stored, and an
                // empty list writes nothing.
                foreach (Shopping s in ls)
                {
                    OrderDetail detail = new OrderDetail();
                    detail.ISBN = s.ISBN;
                    detail.OrderID = orderId;
                    detail.Amount = s.Amount;
                    SqlHelper.ExecuteNonQuery(detail.SqlInsert);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 修改订单
        /// </summary>
        /// <param name="o">修改的对象</param>
        public void Update(Order o)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(o.SqlUpdate);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="orderId">删除的订单号</param>
        public void Delete(string orderId)
        {
            // Runs two separate statements, each on its own connection: first the header row, then
            // the detail rows with the same id.
            strSql = "Delete from [Order] Where orderId = '" + SqlHelper.Escape(orderId) + "'";
            try
            {
                SqlHelper.ExecuteNonQuery(strSql);
                strSql = "Delete from OrderDetail Where orderId = '" + SqlHelper.Escape(orderId) + "'";
                SqlHelper.ExecuteNonQuery(strSql);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 获得订单
        /// </summary>
        /// <param name="orderId">订单号</param>
        /// <returns>订单对象</returns>
        public Order GetOrder(string orderId)
        {
            strSql = "select * from [Order] Where orderId = '" + SqlHelper.Escape(orderId) + "'";
            DataSet ds = SqlHelper.ExecuteDataSet(strSql);
            // A missing order leaves the first table empty, and the method then returns null
            // rather than throwing, so callers must check for null.
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                Order order = RowToObject(ds.Tables[0].Rows[0]);
                return order;
            }
            else
                return null;
        }

        /// <summary>
        /// 获得所有订单
        /// </summary>
        /// <returns>订单集合</returns>
        public List<Order> GetOrders()
        {
            List<Order> orders = new List<Order>();
            strSql = "select * from [Order] order by OrderDate desc";
            DataSet ds = SqlHelper.ExecuteDataSet(strSql);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                Order order = RowToObject(dr);
                orders.Add(order);
            }
            return orders;
        }

        /// <summary>
        /// 获得所有已经处理过的订单
        /// </summary>
        /// <returns>订单集合</returns>
        public List<Order> GetOrdersHandled()
        {
            List<Order> orders = new List<Order>();
            // Handled means AdminNo is not ''. A NULL AdminNo fails both this test and the = ''
            // test in GetOrdersHandling, so such a row appears in neither list.
            strSql = "select * from [Order] Where AdminNo <> '' order by OrderDate desc";
            DataSet ds = SqlHelper.ExecuteDataSet(strSql);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                Order order = RowToObject(dr);
                orders.Add(order);
            }
            return orders;
        }

        /// <summary>
        /// 获得特定账户所有已经处理过的订单
        /// </summary>
        /// <param name="admin">管理员</param>
        /// <returns>订单集合</returns>
        public List<Order> GetOrdersHandled(string admin)
        {
            List<Order> orders = new List<Order>();
            strSql = "select * from [Order] Where AdminNo = '" + SqlHelper.Escape(admin) + "' order by OrderDate desc";
            DataSet ds = SqlHelper.ExecuteDataSet(strSql);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                Order order = RowToObject(dr);
                orders.Add(order);
            }
            return orders;
        }

        /// <summary>
        /// 获得所有未被处理过订单
        /// </summary>
        /// <returns>订单集合</returns>
        public List<Order> GetOrdersHandling()
        {
            List<Order> orders = new List<Order>();
            strSql = "select * from [Order] Where AdminNo = '' order by OrderDate desc";
            DataSet ds = SqlHelper.ExecuteDataSet(strSql);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                Order order = RowToObject(dr);
                orders.Add(order);
            }
            return orders;
        }

        //DataRow 转对象
        private Order RowToObject(DataRow dr)
        {
            // Each column is turned to text and parsed back. ToString and Parse both use the
            // current culture, so a date or number round-trips within that culture. A DBNull
            // OrderDate or OrderTotal becomes "" and makes Parse throw.
            Order o = new Order();
            o.OrderID = int.Parse(dr["OrderID"].ToString());
            o.OrderDate = DateTime.Parse(dr["OrderDate"].ToString());
            o.Email = dr["Email"].ToString();
            o.AdminNo = dr["AdminNo"].ToString();
            o.OrderTotal = double.Parse(dr["OrderTotal"].ToString());
            return o;
        }

        /// <summary>
        /// 获得订单详细信息
        /// </summary>
        /// <param name="orderId">订单号</param>
        /// <returns>订单详细信息集合</returns>
        public List<Shopping> GetOrderDetail(string orderId)
        {
            // B.* pulls every Book column and Amount comes from OrderDetail. The inner join drops
            // any detail row whose ISBN has no matching book, so the list can be shorter than what
            // was inserted.
            strSql = "Select B.*, Amount From Book b Join OrderDetail od on b.ISBN = od.ISBN ";
            strSql += " Where OrderID = '" + SqlHelper.Escape(orderId) + "'";
            DataSet ds = SqlHelper.ExecuteDataSet(strSql);

            List<Shopping> ls = new List<Shopping>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Uses the default constructor, so no Book is needed, and fills each field from
                // its column.
                Shopping s = new Shopping();
                s.ISBN = dr["ISBN"].ToString();
                s.BookName = dr["BookName"].ToString();
                s.BookType = dr["BookType"].ToString();
                s.BookPrice = double.Parse(dr["BookPrice"].ToString());
                s.Publisher = dr["Publisher"].ToString();
                s.PublishDate = DateTime.Parse(dr["PublishDate"].ToString());
                s.Author = dr["Author"].ToString();
                s.Amount = int.Parse(dr["Amount"].ToString());
                ls.Add(s);
            }
            return ls;

        }

        /// <summary>
        /// 处理订单
        /// </summary>
        /// <param name="orderId">订单号</param>
        /// <param name="adminNo">处理订单的管理员</param>
        public void OrderCheckout(string orderId,string adminNo){
            // Checkout only sets AdminNo, which moves the order from GetOrdersHandling to
            // GetOrdersHandled. An orderId that matches no row updates nothing and raises no
            // error.
            strSql = "Update [Order] Set AdminNo = '" + SqlHelper.Escape(adminNo) + "' where OrderID = '" + SqlHelper.Escape(orderId) + "'";
            try
            {
                SqlHelper.ExecuteNonQuery(strSql);
            }
            catch (Exception e)
            {

                throw e;
            }
            
        }
    }
}

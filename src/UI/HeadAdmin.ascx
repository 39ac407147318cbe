<%@ Control Language="C#" AutoEventWireup="true" Inherits="BookSales.UI.HeadAdmin" %>
<div>
    <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="ListBook.aspx">图书管理</asp:HyperLink>
    <asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="OrderList.aspx">订单管理</asp:HyperLink>
</div>

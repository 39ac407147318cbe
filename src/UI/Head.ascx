<%@ Control Language="C#" AutoEventWireup="true" Inherits="BookSales.UI.Head" %>
<div>
    <asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="../Index.aspx">首页</asp:HyperLink>
    <asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="BookQueryByType.aspx">图书查询</asp:HyperLink>
    <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="Login.aspx">登录</asp:HyperLink>
    <asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="UserCenter.aspx">用户中心</asp:HyperLink>
    <asp:HyperLink ID="HyperLink5" runat="server" NavigateUrl="ShoppingCar.aspx">购物车</asp:HyperLink>
    <asp:HyperLink ID="HyperLink6" runat="server" NavigateUrl="AlterPassword.aspx">修改密码</asp:HyperLink>
    <asp:HyperLink ID="HyperLink7" runat="server" NavigateUrl="AdminLogin.aspx">后台管理</asp:HyperLink>
</div>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="BookSales.UI.OrderList" %>
<%@ Register Src="HeadAdmin.ascx" TagName="HeadAdmin" TagPrefix="uc1" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>订单管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc1:HeadAdmin ID="HeadAdmin1" runat="server" />
        <asp:RadioButtonList ID="rblOrders" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="True"
            OnSelectedIndexChanged="rblOrders_SelectedIndexChanged">
            <asp:ListItem Value="All" Selected="True">全部订单</asp:ListItem>
            <asp:ListItem Value="Handling">未处理</asp:ListItem>
            <asp:ListItem Value="Handled">已处理</asp:ListItem>
            <asp:ListItem Value="Mine">我处理的</asp:ListItem>
        </asp:RadioButtonList>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False">
            <Columns>
                <asp:BoundField DataField="OrderID" HeaderText="订单号" />
                <asp:BoundField DataField="OrderDate" HeaderText="下单日期" />
                <asp:BoundField DataField="Email" HeaderText="会员" />
                <asp:BoundField DataField="AdminNo" HeaderText="处理人" />
                <asp:BoundField DataField="OrderTotal" HeaderText="总价" />
                <asp:HyperLinkField Text="查看" DataNavigateUrlFields="OrderID" DataNavigateUrlFormatString="OrderCheckout.aspx?orderid={0}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>

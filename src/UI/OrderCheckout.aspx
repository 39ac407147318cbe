<%@ Page Language="C#" AutoEventWireup="true" Inherits="BookSales.UI.OrderCheckout" %>
<%@ Register Src="HeadAdmin.ascx" TagName="HeadAdmin" TagPrefix="uc1" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>订单结帐</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc1:HeadAdmin ID="HeadAdmin1" runat="server" />
        <p>订单号：<asp:Label ID="lblOrderID" runat="server"></asp:Label></p>
        <p>下单日期：<asp:Label ID="lblTOrderDate" runat="server"></asp:Label></p>
        <p>会员：<asp:Label ID="lblEmail" runat="server"></asp:Label></p>
        <p>总价：<asp:Label ID="lblOrderTotal" runat="server"></asp:Label></p>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False">
            <Columns>
                <asp:BoundField DataField="ISBN" HeaderText="ISBN" />
                <asp:BoundField DataField="BookName" HeaderText="书名" />
                <asp:BoundField DataField="BookType" HeaderText="类别" />
                <asp:BoundField DataField="BookPrice" HeaderText="单价" />
                <asp:BoundField DataField="Publisher" HeaderText="出版社" />
                <asp:BoundField DataField="Author" HeaderText="作者" />
                <asp:BoundField DataField="Amount" HeaderText="数量" />
            </Columns>
        </asp:GridView>
        <p><asp:Button ID="btnCheckout" runat="server" Text="结帐" OnClick="btnCheckout_Click" /></p>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="BookSales.UI.ShoppingCar" %>
<%@ Register Src="Head.ascx" TagName="Head" TagPrefix="uc1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>购物车</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc1:Head ID="Head1" runat="server" />
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="ISBN"
            OnRowCommand="GridView1_RowCommand" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:BoundField DataField="ISBN" HeaderText="ISBN" />
                <asp:BoundField DataField="BookName" HeaderText="书名" />
                <asp:BoundField DataField="BookType" HeaderText="类别" />
                <asp:BoundField DataField="BookPrice" HeaderText="单价" />
                <asp:BoundField DataField="Publisher" HeaderText="出版社" />
                <asp:BoundField DataField="PublishDate" HeaderText="出版日期" DataFormatString="{0:d}" />
                <asp:BoundField DataField="Author" HeaderText="作者" />
                <asp:BoundField DataField="Amount" HeaderText="数量" />
                <asp:ButtonField ButtonType="Link" Text="移除" CommandName="Del" />
            </Columns>
        </asp:GridView>
        <p><asp:Button ID="btnPayment" runat="server" Text="下单" OnClick="btnPayment_Click" /></p>
    </form>
</body>
</html>

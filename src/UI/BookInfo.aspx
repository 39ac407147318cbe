<%@ Page Language="C#" AutoEventWireup="true" Inherits="BookSales.UI.BookInfo" %>
<%@ Register Src="Head.ascx" TagName="Head" TagPrefix="uc1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>图书详细</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc1:Head ID="Head1" runat="server" />
        <p>ISBN：<asp:Label ID="lblISBN" runat="server"></asp:Label></p>
        <p>书名：<asp:Label ID="lblBookName" runat="server"></asp:Label></p>
        <p>类别：<asp:Label ID="lblBookType" runat="server"></asp:Label></p>
        <p>单价：<asp:Label ID="lblBookPrice" runat="server"></asp:Label></p>
        <p>出版社：<asp:Label ID="lblPublisher" runat="server"></asp:Label></p>
        <p>出版日期：<asp:Label ID="lblPublishDate" runat="server"></asp:Label></p>
        <p>作者：<asp:Label ID="lblAuthor" runat="server"></asp:Label></p>
        <p>数量：<asp:TextBox ID="txtAmount" runat="server" Text="1"></asp:TextBox></p>
        <p><asp:Button ID="btnAdd" runat="server" Text="放入购物车" OnClick="btnAdd_Click" /></p>
    </form>
</body>
</html>

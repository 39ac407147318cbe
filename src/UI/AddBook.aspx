<%@ Page Language="C#" AutoEventWireup="true" Inherits="BookSales.UI.AddBook" %>
<%@ Register Src="HeadAdmin.ascx" TagName="HeadAdmin" TagPrefix="uc1" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>添加图书</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc1:HeadAdmin ID="HeadAdmin1" runat="server" />
        <p>ISBN：<asp:TextBox ID="txtISBN" runat="server"></asp:TextBox></p>
        <p>书名：<asp:TextBox ID="txtBookName" runat="server"></asp:TextBox></p>
        <p>类别：<asp:DropDownList ID="ddlBookType" runat="server">
            <asp:ListItem>计算机</asp:ListItem>
            <asp:ListItem>文学</asp:ListItem>
            <asp:ListItem>历史</asp:ListItem>
            <asp:ListItem>经济</asp:ListItem>
            <asp:ListItem>艺术</asp:ListItem>
        </asp:DropDownList></p>
        <p>单价：<asp:TextBox ID="txtBookPrice" runat="server"></asp:TextBox></p>
        <p>出版社：<asp:TextBox ID="txtPublisher" runat="server"></asp:TextBox></p>
        <p>出版日期：<asp:TextBox ID="txtPublishDate" runat="server"></asp:TextBox></p>
        <p>作者：<asp:TextBox ID="txtAuthor" runat="server"></asp:TextBox></p>
        <p><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></p>
    </form>
</body>
</html>

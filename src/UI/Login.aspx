<%@ Page Language="C#" AutoEventWireup="true" Inherits="BookSales.UI.Login" %>
<%@ Register Src="Head.ascx" TagName="Head" TagPrefix="uc1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>会员登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc1:Head ID="Head1" runat="server" />
        <h2>会员登录</h2>
        <p>邮箱：<asp:TextBox ID="txtEmail" runat="server"></asp:TextBox></p>
        <p>密码：<asp:TextBox ID="txtPassword" runat="server" TextMode="Password"></asp:TextBox></p>
        <p><asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" /></p>
    </form>
</body>
</html>

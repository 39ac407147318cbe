<%@ Page Language="C#" AutoEventWireup="true" Inherits="BookSales.UI.AdminLogin" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>管理员登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>管理员登录</h2>
        <p>账号：<asp:TextBox ID="txtAcount" runat="server"></asp:TextBox></p>
        <p>密码：<asp:TextBox ID="txtPassword" runat="server" TextMode="Password"></asp:TextBox></p>
        <p>
            <asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" />
            <asp:Button ID="btnCancle" runat="server" Text="取消" OnClick="btnCancle_Click" />
        </p>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="BookSales.UI.AlterPassword" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>修改密码</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>邮箱：<asp:Label ID="lblEmail" runat="server"></asp:Label></p>
        <p>原密码：<asp:TextBox ID="txtPassword" runat="server" TextMode="Password"></asp:TextBox></p>
        <p>新密码：<asp:TextBox ID="txtPassword2" runat="server" TextMode="Password"></asp:TextBox></p>
        <p>确认新密码：<asp:TextBox ID="txtPassword3" runat="server" TextMode="Password"></asp:TextBox>
            <asp:CompareValidator ID="repwdcv" runat="server" ControlToValidate="txtPassword3" ControlToCompare="txtPassword2"
                ErrorMessage="两次输入的新密码不一致！"></asp:CompareValidator></p>
        <p>
            <asp:Button ID="btnOK" runat="server" Text="确定" OnClick="btnOK_Click" />
            <asp:Button ID="btnCancle" runat="server" Text="取消" OnClick="btnCancle_Click" CausesValidation="False" />
        </p>
    </form>
</body>
</html>

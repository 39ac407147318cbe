<%@ Page Language="C#" AutoEventWireup="true" Inherits="BookSales.UI.AlterInfo" %>
<%@ Register Src="Head.ascx" TagName="Head" TagPrefix="uc1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>修改信息</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc1:Head ID="Head1" runat="server" />
        <p>邮箱：<asp:Label ID="lblEmail" runat="server"></asp:Label></p>
        <p>姓名：<asp:TextBox ID="txtTrueName" runat="server"></asp:TextBox></p>
        <p>性别：<asp:DropDownList ID="ddlSex" runat="server">
            <asp:ListItem>男</asp:ListItem>
            <asp:ListItem>女</asp:ListItem>
        </asp:DropDownList></p>
        <p>身份证号：<asp:TextBox ID="txtIDNumber" runat="server"></asp:TextBox></p>
        <p>电话：<asp:TextBox ID="txtTelephone" runat="server"></asp:TextBox></p>
        <p>地址：<asp:TextBox ID="txtAddress" runat="server"></asp:TextBox></p>
        <p>信用卡号：<asp:TextBox ID="txtCreditCard" runat="server"></asp:TextBox></p>
        <p>
            <asp:Button ID="btnOK" runat="server" Text="保存" OnClick="btnOK_Click" />
            <asp:Button ID="btnCancle" runat="server" Text="取消" OnClick="btnCancle_Click" />
        </p>
    </form>
</body>
</html>

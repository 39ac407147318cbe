<%@ Page Language="C#" AutoEventWireup="true" Inherits="BookSales.UI.UserCenter" %>
<%@ Register Src="Head.ascx" TagName="Head" TagPrefix="uc1" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>用户中心</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc1:Head ID="Head2" runat="server" />
        <p>邮箱：<asp:Label ID="lblEmail" runat="server"></asp:Label></p>
        <p>姓名：<asp:Label ID="lblTrueName" runat="server"></asp:Label></p>
        <p>性别：<asp:Label ID="lblSex" runat="server"></asp:Label></p>
        <p>身份证号：<asp:Label ID="lblIDNumber" runat="server"></asp:Label></p>
        <p>电话：<asp:Label ID="lblTelphone" runat="server"></asp:Label></p>
        <p>地址：<asp:Label ID="lblAddress" runat="server"></asp:Label></p>
        <p>信用卡号：<asp:Label ID="lblCreditCard" runat="server"></asp:Label></p>
        <p>
            <asp:Button ID="btnUpdate" runat="server" Text="修改信息" OnClick="btnConfirm_Click" />
            <asp:Button ID="btnUpdatePwd" runat="server" Text="修改密码" OnClick="btnUpdatePwd_Click" />
        </p>
    </form>
</body>
</html>

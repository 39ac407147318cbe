<%@ Page Language="C#" AutoEventWireup="true" Inherits="BookSales.UI.BookQueryByType" %>
<%@ Register Src="Head.ascx" TagName="Head" TagPrefix="uc1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>图书查询</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc1:Head ID="Head1" runat="server" />
        <p>
            <asp:CheckBoxList ID="cblBookType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem Selected="True">计算机</asp:ListItem>
                <asp:ListItem Selected="True">文学</asp:ListItem>
                <asp:ListItem Selected="True">历史</asp:ListItem>
                <asp:ListItem Selected="True">经济</asp:ListItem>
                <asp:ListItem Selected="True">艺术</asp:ListItem>
            </asp:CheckBoxList>
            <asp:Button ID="BtnFilter" runat="server" Text="查询" OnClick="BtnFilter_Click" />
        </p>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="ISBN" AllowPaging="True" PageSize="5"
            OnRowCommand="GridView1_RowCommand">
            <PagerSettings Visible="False" />
            <Columns>
                <asp:BoundField DataField="ISBN" HeaderText="ISBN" />
                <asp:BoundField DataField="BookName" HeaderText="书名" />
                <asp:BoundField DataField="BookType" HeaderText="类别" />
                <asp:BoundField DataField="BookPrice" HeaderText="单价" />
                <asp:BoundField DataField="Publisher" HeaderText="出版社" />
                <asp:BoundField DataField="PublishDate" HeaderText="出版日期" DataFormatString="{0:d}" />
                <asp:BoundField DataField="Author" HeaderText="作者" />
                <asp:ButtonField ButtonType="Link" Text="详细" CommandName="Detail" />
            </Columns>
        </asp:GridView>
        <p>
            <asp:LinkButton ID="BtnFirst" runat="server" CommandArgument="first" OnClick="LinkButton_Click">首页</asp:LinkButton>
            <asp:LinkButton ID="BtnPre" runat="server" CommandArgument="pre" OnClick="LinkButton_Click">上一页</asp:LinkButton>
            <asp:LinkButton ID="BtnNext" runat="server" CommandArgument="next" OnClick="LinkButton_Click">下一页</asp:LinkButton>
            <asp:LinkButton ID="BtnLast" runat="server" CommandArgument="last" OnClick="LinkButton_Click">尾页</asp:LinkButton>
            <asp:TextBox ID="tbxPage" runat="server" Width="30px"></asp:TextBox>
            <asp:LinkButton ID="BtnGo" runat="server" CommandArgument="go" OnClick="LinkButton_Click">跳转</asp:LinkButton>
            <asp:Label ID="lblPageMessage" runat="server"></asp:Label>
            <asp:Label ID="lblCount" runat="server"></asp:Label>
        </p>
    </form>
</body>
</html>

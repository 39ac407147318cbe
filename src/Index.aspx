<%@ Page Language="C#" %>
<%@ Register Src="UI/Head.ascx" TagName="Head" TagPrefix="uc1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>网上书店</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc1:Head ID="Head1" runat="server" />
        <h2>欢迎光临网上书店！</h2>
    </form>
</body>
</html>
